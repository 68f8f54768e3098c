-- Delivery notes ("Dodací listy"): loading a note's goods and closing the loaded amounts into a
-- goods receipt.

-- Records a loaded amount of a product on the note, against the note's open line for that product
-- (else its first line). A product that is not on the note gets a line of its own with amount 0
-- (the terminal warns before booking it), so the load still counts and closes into the receipt.
DELIMITER //
CREATE PROCEDURE PROC_InsertDeliveryNoteLoadedItemToWMS(IN pDeliveryNote INT, IN pPhSkz INT, IN pAmount DECIMAL(18,3), IN pUser INT, IN pTerminal VARCHAR(50))
BEGIN
    DECLARE vItem INT;
    SELECT ID INTO vItem FROM CYBEREL_WMS.DeliveryNoteItems WHERE RefDeliveryNote = pDeliveryNote AND RefPhSkz = pPhSkz
        ORDER BY DateComplete IS NOT NULL, ID LIMIT 1;
    IF vItem IS NULL THEN
        INSERT INTO CYBEREL_WMS.DeliveryNoteItems (RefDeliveryNote, RefPhSkz, Amount, CompletedAmount) VALUES (pDeliveryNote, pPhSkz, 0, 0);
        SET vItem = LAST_INSERT_ID();
    END IF;
    INSERT INTO CYBEREL_WMS.DeliveryNoteLoadedItems (RefDeliveryNoteItem, Amount, RefUser, Terminal, `Date`)
        VALUES (vItem, pAmount, pUser, pTerminal, NOW());
END //

-- Closes the loaded, not yet completed amounts into the note's goods receipt (Inventaries, Type 401,
-- numbered from NumRanges, made on the first close): each product's amount goes onto the
-- destination location, with a receipt line and a move in Movements (type 401, the receipt's code).
-- The loaded rows are completed, their lines' CompletedAmount raised (DateComplete once filled),
-- and the note is completed when none of its lines is left open.
CREATE PROCEDURE PROC_CloseDeliveryNoteInWMS(IN pDeliveryNote INT, IN pUser INT, IN pDestLocation INT, IN pTerminal VARCHAR(50))
BEGIN
    DECLARE vReceipt INT;
    DECLARE vPrefix VARCHAR(20);
    DECLARE vNumber VARCHAR(20);
    DECLARE vPhSkz INT;
    DECLARE vAmount DECIMAL(18,3);
    DECLARE vDone INT DEFAULT 0;
    DECLARE loaded CURSOR FOR
        SELECT DeliveryNoteItems.RefPhSkz, SUM(IFNULL(DeliveryNoteLoadedItems.Amount, 0))
        FROM CYBEREL_WMS.DeliveryNoteLoadedItems
        INNER JOIN CYBEREL_WMS.DeliveryNoteItems ON DeliveryNoteItems.ID = DeliveryNoteLoadedItems.RefDeliveryNoteItem
        WHERE DeliveryNoteItems.RefDeliveryNote = pDeliveryNote AND DeliveryNoteLoadedItems.DateComplete IS NULL
        GROUP BY DeliveryNoteItems.RefPhSkz;
    DECLARE CONTINUE HANDLER FOR NOT FOUND SET vDone = 1;
    DECLARE EXIT HANDLER FOR SQLEXCEPTION BEGIN ROLLBACK; RESIGNAL; END;

    START TRANSACTION;
    IF EXISTS (SELECT 1 FROM CYBEREL_WMS.DeliveryNoteLoadedItems
               INNER JOIN CYBEREL_WMS.DeliveryNoteItems ON DeliveryNoteItems.ID = DeliveryNoteLoadedItems.RefDeliveryNoteItem
               WHERE DeliveryNoteItems.RefDeliveryNote = pDeliveryNote AND DeliveryNoteLoadedItems.DateComplete IS NULL) THEN
        SELECT RefReceipt INTO vReceipt FROM CYBEREL_WMS.DeliveryNotes WHERE ID = pDeliveryNote;
        IF vReceipt IS NULL THEN
            SELECT IDS INTO vPrefix FROM CYBEREL_WMS.NumRanges WHERE `Type` = 401 ORDER BY ID LIMIT 1;
            CALL CYBEREL_WMS.PROC_NumRangeIncrease(vPrefix, vNumber, 'Inventaries');
            INSERT INTO CYBEREL_WMS.Inventaries (Number, `Type`, `Date`, DateCreate, Creator) VALUES (vNumber, 401, NOW(), NOW(), pUser);
            SET vReceipt = LAST_INSERT_ID();
            UPDATE CYBEREL_WMS.DeliveryNotes SET RefReceipt = vReceipt WHERE ID = pDeliveryNote;
        END IF;

        SET vDone = 0;
        OPEN loaded;
        moves: LOOP
            FETCH loaded INTO vPhSkz, vAmount;
            IF vDone = 1 THEN
                LEAVE moves;
            END IF;
            CALL CYBEREL_WMS.PROC_AddLocationStock(pDestLocation, vPhSkz, 1, vAmount);
            INSERT INTO CYBEREL_WMS.InventaryItems (RefInventary, RefPhSkz, Amount, LoadedAmount, RefDestLocation)
                VALUES (vReceipt, vPhSkz, vAmount, vAmount, pDestLocation);
            INSERT INTO CYBEREL_WMS.Movements (MovementType, RefPhSkz, RefDestLocation, Amount, RefInventary, RefUser, Terminal, `Date`)
                VALUES (401, vPhSkz, pDestLocation, vAmount, vReceipt, pUser, pTerminal, NOW());
        END LOOP;
        CLOSE loaded;

        UPDATE CYBEREL_WMS.DeliveryNoteItems
            INNER JOIN (SELECT RefDeliveryNoteItem, SUM(IFNULL(Amount, 0)) AS Loaded FROM CYBEREL_WMS.DeliveryNoteLoadedItems
                        WHERE DateComplete IS NULL GROUP BY RefDeliveryNoteItem) AS loads ON loads.RefDeliveryNoteItem = DeliveryNoteItems.ID
            SET DeliveryNoteItems.CompletedAmount = IFNULL(DeliveryNoteItems.CompletedAmount, 0) + loads.Loaded
            WHERE DeliveryNoteItems.RefDeliveryNote = pDeliveryNote;
        UPDATE CYBEREL_WMS.DeliveryNoteLoadedItems
            INNER JOIN CYBEREL_WMS.DeliveryNoteItems ON DeliveryNoteItems.ID = DeliveryNoteLoadedItems.RefDeliveryNoteItem
            SET DeliveryNoteLoadedItems.DateComplete = NOW()
            WHERE DeliveryNoteItems.RefDeliveryNote = pDeliveryNote AND DeliveryNoteLoadedItems.DateComplete IS NULL;
        UPDATE CYBEREL_WMS.DeliveryNoteItems SET DateComplete = NOW()
            WHERE RefDeliveryNote = pDeliveryNote AND DateComplete IS NULL AND IFNULL(CompletedAmount, 0) >= IFNULL(Amount, 0);
    END IF;
    UPDATE CYBEREL_WMS.DeliveryNotes SET DateComplete = NOW()
        WHERE ID = pDeliveryNote AND DateComplete IS NULL
        AND NOT EXISTS (SELECT 1 FROM CYBEREL_WMS.DeliveryNoteItems WHERE RefDeliveryNote = pDeliveryNote AND DateComplete IS NULL);
    COMMIT;
END //

-- Run when a product is first scanned on the loading screen: a warning when the product has been
-- loaded on this note before (another terminal, an earlier session), with how much of how much;
-- nothing otherwise.
CREATE PROCEDURE DeliveryNoteFirstLoadCheck(IN pDeliveryNote INT, IN pPhSkz INT)
BEGIN
    DECLARE vLoaded DECIMAL(18,3);
    DECLARE vAmount DECIMAL(18,3);
    SELECT SUM(DeliveryNoteLoadedItems.Amount) INTO vLoaded FROM CYBEREL_WMS.DeliveryNoteLoadedItems
        INNER JOIN CYBEREL_WMS.DeliveryNoteItems ON DeliveryNoteItems.ID = DeliveryNoteLoadedItems.RefDeliveryNoteItem
        WHERE DeliveryNoteItems.RefDeliveryNote = pDeliveryNote AND DeliveryNoteItems.RefPhSkz = pPhSkz;
    SELECT SUM(IFNULL(Amount, 0)) INTO vAmount FROM CYBEREL_WMS.DeliveryNoteItems
        WHERE RefDeliveryNote = pDeliveryNote AND RefPhSkz = pPhSkz;
    SELECT CONCAT('Zásoba už byla na dodací list načtena (', CAST(vLoaded AS DOUBLE), ' z ', CAST(IFNULL(vAmount, 0) AS DOUBLE), ' ks)!') AS Warning
        FROM DUAL WHERE vLoaded > 0;
END //
DELIMITER ;
