-- Adds an amount of goods of a type to a location: to its first LocationItems row of those goods
-- and that type, or as a new row when there is none. Runs inside the caller's transaction.
DELIMITER //
CREATE PROCEDURE CYBEREL_WMS.PROC_AddLocationStock(IN pLocation INT, IN pPhSkz INT, IN pType INT, IN pAmount DECIMAL(18,3))
BEGIN
    IF EXISTS (SELECT ID FROM CYBEREL_WMS.LocationItems WHERE RefLocation = pLocation AND RefPhSkz = pPhSkz AND `Type` = pType) THEN
        UPDATE CYBEREL_WMS.LocationItems SET Amount = Amount + pAmount WHERE RefLocation = pLocation AND RefPhSkz = pPhSkz AND `Type` = pType ORDER BY ID LIMIT 1;
    ELSE
        INSERT INTO CYBEREL_WMS.LocationItems (RefLocation, RefPhSkz, Amount, `Type`) VALUES (pLocation, pPhSkz, pAmount, pType);
    END IF;
END //
DELIMITER ;
