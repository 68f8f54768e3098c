-- Supplying pick-up zones ("Dotování pick-up zón") and the expedition ("Dotování expedice").
-- A supply zone is a Filters row of Type 1: RefPickupZone names the pick-up zone to supply and
-- SQLWhere (over Locations/Halls) the locations the goods come from.
DELIMITER //

-- Fills the temporary table SupplyZoneNeeds with what the filter's pick-up zone lacks: one row per
-- unblocked location of the zone and product below its LocationLimits minimum, less its stock and
-- what open supply orders still bring there (Need), where the filter's source locations (unblocked,
-- outside every pick-up zone) hold the product beyond what open orders still take from them
-- (Available; RefSrcLocation: the first of them by Order).
CREATE PROCEDURE PROC_FillSupplyZoneNeeds(IN FilterID INT)
BEGIN
    DECLARE zone INT;
    DECLARE src TEXT;
    SELECT RefPickupZone, CONCAT('FROM CYBEREL_WMS.LocationItems
            INNER JOIN CYBEREL_WMS.Locations ON Locations.ID = LocationItems.RefLocation
            INNER JOIN CYBEREL_WMS.Halls ON Halls.ID = Locations.RefHall
            WHERE LocationItems.RefPhSkz = lim.RefPhSkz AND LocationItems.Amount > 0
            AND Locations.Blocked = 0 AND Locations.RefPickUpZone IS NULL',
            IF(IFNULL(SQLWhere, '') = '', '', CONCAT(' AND (', SQLWhere, ')')))
        INTO zone, src FROM CYBEREL_WMS.Filters WHERE ID = FilterID;
    DROP TEMPORARY TABLE IF EXISTS SupplyZoneNeeds;
    SET @supplyZoneSql = CONCAT('CREATE TEMPORARY TABLE SupplyZoneNeeds AS SELECT * FROM (
        SELECT lim.RefPhSkz, lim.RefLocation AS RefDestLocation,
            lim.MinAmount
            - IFNULL((SELECT SUM(LocationItems.Amount) FROM CYBEREL_WMS.LocationItems
                WHERE LocationItems.RefLocation = lim.RefLocation AND LocationItems.RefPhSkz = lim.RefPhSkz), 0)
            - IFNULL((SELECT SUM(IFNULL(InventaryItems.Amount, 0) - IFNULL(InventaryItems.LoadedAmount, 0))
                FROM CYBEREL_WMS.InventaryItems
                INNER JOIN CYBEREL_WMS.Inventaries ON Inventaries.ID = InventaryItems.RefInventary
                WHERE InventaryItems.RefDestLocation = lim.RefLocation AND InventaryItems.RefPhSkz = lim.RefPhSkz
                AND Inventaries.`Type` IN (701, 702) AND Inventaries.DateLoaded IS NULL AND Inventaries.DateComplete IS NULL), 0) AS Need,
            (SELECT SUM(LocationItems.Amount) ', src, ')
            - IFNULL((SELECT SUM(IFNULL(InventaryItems.Amount, 0) - IFNULL(InventaryItems.LoadedAmount, 0))
                FROM CYBEREL_WMS.InventaryItems
                INNER JOIN CYBEREL_WMS.Inventaries ON Inventaries.ID = InventaryItems.RefInventary
                WHERE InventaryItems.RefPhSkz = lim.RefPhSkz AND Inventaries.`Type` IN (701, 702) AND Inventaries.DateLoaded IS NULL AND Inventaries.DateComplete IS NULL
                AND InventaryItems.RefSrcLocation IN (SELECT Locations.ID ', src, ')), 0) AS Available,
            (SELECT Locations.ID ', src, ' ORDER BY Locations.`Order` LIMIT 1) AS RefSrcLocation
        FROM CYBEREL_WMS.LocationLimits lim
        INNER JOIN CYBEREL_WMS.Locations dest ON dest.ID = lim.RefLocation
        WHERE dest.RefPickUpZone = ? AND dest.Blocked = 0) needs
        WHERE Need > 0 AND Available > 0');
    PREPARE supplyZoneStmt FROM @supplyZoneSql;
    EXECUTE supplyZoneStmt USING zone;
    DEALLOCATE PREPARE supplyZoneStmt;
END //

-- How many records (location and product) the supply zone's pick-up zone needs supplied.
CREATE PROCEDURE PROC_GetSupplyZoneRecordsCountFromWMS(IN FilterID INT, OUT RecordsCount INT)
BEGIN
    CALL PROC_FillSupplyZoneNeeds(FilterID);
    SELECT COUNT(*) INTO RecordsCount FROM SupplyZoneNeeds;
END //

-- A new supply order (Type 701, numbered from NumRanges) of up to Cnt of those records, the first
-- ones along the source locations' Order, each for what is needed as far as the sources hold it;
-- InventaryID stays NULL when nothing is left to supply.
CREATE PROCEDURE PROC_CreateSupplyPickupInventaryInWMS(IN FilterID INT, IN Cnt INT, IN RefUser INT,
    OUT InventaryNumber VARCHAR(50), OUT InventaryID INT)
BEGIN
    DECLARE prefix VARCHAR(20);
    SET InventaryNumber = NULL, InventaryID = NULL;
    CALL PROC_FillSupplyZoneNeeds(FilterID);
    IF Cnt > 0 AND EXISTS (SELECT 1 FROM SupplyZoneNeeds) THEN
        SELECT IDS INTO prefix FROM CYBEREL_WMS.NumRanges WHERE `Type` = 701 LIMIT 1;
        CALL CYBEREL_WMS.PROC_NumRangeIncrease(prefix, InventaryNumber, 'Inventaries');
        INSERT INTO CYBEREL_WMS.Inventaries (Number, `Type`, ToImport, `Date`, DateCreate, Creator, RefPickUpZone, RefFilter)
            SELECT InventaryNumber, 701, 0, NOW(), NOW(), RefUser, RefPickupZone, ID
            FROM CYBEREL_WMS.Filters WHERE ID = FilterID;
        SET InventaryID = LAST_INSERT_ID();
        INSERT INTO CYBEREL_WMS.InventaryItems (RefInventary, RefPhSkz, Amount, LoadedAmount, RefSrcLocation, RefDestLocation)
            SELECT InventaryID, needs.RefPhSkz, LEAST(needs.Need, needs.Available), 0, needs.RefSrcLocation, needs.RefDestLocation
            FROM SupplyZoneNeeds needs
            INNER JOIN CYBEREL_WMS.Locations ON Locations.ID = needs.RefSrcLocation
            ORDER BY Locations.`Order`, needs.RefPhSkz, needs.RefDestLocation
            LIMIT Cnt;
    END IF;
END //

-- Loads a product of a supply order (grouped per product): moves the amount from the source to the
-- destination location, raises the loaded amount of the order's lines of that product (lines for
-- this destination first) and logs the move. MovementID is the Movements row, or NULL when the
-- source does not hold the amount.
CREATE PROCEDURE PROC_InsertPickUpGroupedTransferToWMSOut(IN InventaryID INT, IN RefPhSkz INT,
    IN RefSrcLocation INT, IN RefDestLocation INT, IN Amount DECIMAL(18,3), IN MovementType INT,
    IN RefUser INT, IN Terminal VARCHAR(50), OUT MovementID INT)
BEGIN
    SET MovementID = NULL;
    UPDATE CYBEREL_WMS.LocationItems SET LocationItems.Amount = LocationItems.Amount - Amount
        WHERE LocationItems.RefLocation = RefSrcLocation AND LocationItems.RefPhSkz = RefPhSkz
        AND LocationItems.`Type` = 1 AND LocationItems.Amount >= Amount
        LIMIT 1;
    IF ROW_COUNT() > 0 THEN
        CALL CYBEREL_WMS.PROC_AddLocationStock(RefDestLocation, RefPhSkz, 1, Amount);
        -- Each open line of the product gets what is left of the amount after the open lines
        -- before it (this destination's lines first): what the line lacks, at most.
        UPDATE CYBEREL_WMS.InventaryItems p INNER JOIN (SELECT i.ID, IFNULL(i.Amount, 0) - IFNULL(i.LoadedAmount, 0) AS Free,
                SUM(IFNULL(i.Amount, 0) - IFNULL(i.LoadedAmount, 0)) OVER (ORDER BY i.RefDestLocation <=> RefDestLocation DESC, i.ID) - (IFNULL(i.Amount, 0) - IFNULL(i.LoadedAmount, 0)) AS Earlier
                FROM CYBEREL_WMS.InventaryItems i WHERE i.RefInventary = InventaryID AND i.RefPhSkz = RefPhSkz
                AND IFNULL(i.Amount, 0) - IFNULL(i.LoadedAmount, 0) > 0) f ON f.ID = p.ID
            SET p.LoadedAmount = IFNULL(p.LoadedAmount, 0) + LEAST(f.Free, GREATEST(Amount - f.Earlier, 0));
        INSERT INTO CYBEREL_WMS.Movements (MovementType, RefPhSkz, RefSrcLocation, RefDestLocation, Amount, RefInventary, RefUser, Terminal, `Date`)
            VALUES (MovementType, RefPhSkz, RefSrcLocation, RefDestLocation, Amount, InventaryID, RefUser, Terminal, NOW());
        SET MovementID = LAST_INSERT_ID();
    END IF;
END //

DELIMITER ;
