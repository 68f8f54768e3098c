-- Receipt ("Příjem"): books a scanned amount onto a receipt (Inventaries, Type 401). The goods go
-- onto the receipt location (the first unblocked location with ToReceipt, by Order) as
-- LocationItems of the given type, the receipt gets a line with the amount, and the move is logged
-- (movement type 401, the receipt's own code). recordID returns the new line, which the label prints.
DELIMITER //
CREATE PROCEDURE PROC_InsertReceiptItemOutputToWMS(IN pInventary INT, IN pPhSkz INT, IN pAmount DECIMAL(18,3), IN pType INT, IN pUser INT, IN pTerminal VARCHAR(50), OUT pRecordID INT)
BEGIN
    DECLARE vLocation INT;
    DECLARE EXIT HANDLER FOR SQLEXCEPTION BEGIN ROLLBACK; RESIGNAL; END;
    SELECT ID INTO vLocation FROM CYBEREL_WMS.Locations WHERE ToReceipt = 1 AND Blocked = 0 ORDER BY `Order` LIMIT 1;
    IF vLocation IS NULL THEN
        SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'Chybí příjmová lokace!';
    END IF;
    START TRANSACTION;
    CALL CYBEREL_WMS.PROC_AddLocationStock(vLocation, pPhSkz, pType, pAmount);
    INSERT INTO CYBEREL_WMS.InventaryItems (RefInventary, RefPhSkz, Amount, LoadedAmount, RefDestLocation) VALUES (pInventary, pPhSkz, pAmount, pAmount, vLocation);
    SET pRecordID = LAST_INSERT_ID();
    INSERT INTO CYBEREL_WMS.Movements (MovementType, RefPhSkz, RefDestLocation, Amount, RefInventary, RefUser, Terminal, `Date`)
        VALUES (401, pPhSkz, vLocation, pAmount, pInventary, pUser, pTerminal, NOW());
    COMMIT;
END //
DELIMITER ;
