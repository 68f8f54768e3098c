-- Transfer ("Převod", "Dotování"): moves an amount of one LocationItems row to the destination
-- location (its row of the same goods and type, made if missing; an emptied source row stays with
-- 0, so a location under its minimum keeps showing), records the line on the transfer and logs the
-- move. Refuses more than the source holds.
DELIMITER //
CREATE PROCEDURE PROC_InsertTransferItemToWMS(IN pInventary INT, IN pLocationItem INT, IN pDestLocation INT, IN pAmount DECIMAL(18,3), IN pMovementType INT, IN pUser INT, IN pTerminal VARCHAR(50))
BEGIN
    DECLARE vSrcLocation, vPhSkz, vType INT;
    DECLARE vStock DECIMAL(18,3);
    DECLARE EXIT HANDLER FOR SQLEXCEPTION BEGIN ROLLBACK; RESIGNAL; END;
    START TRANSACTION;
    SELECT RefLocation, RefPhSkz, `Type`, Amount INTO vSrcLocation, vPhSkz, vType, vStock
        FROM CYBEREL_WMS.LocationItems WHERE ID = pLocationItem FOR UPDATE;
    IF vStock IS NULL OR pAmount > vStock THEN
        SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'Na zdrojové lokaci není tolik zásoby!';
    END IF;
    UPDATE CYBEREL_WMS.LocationItems SET Amount = Amount - pAmount WHERE ID = pLocationItem;
    CALL CYBEREL_WMS.PROC_AddLocationStock(pDestLocation, vPhSkz, vType, pAmount);
    INSERT INTO CYBEREL_WMS.InventaryItems (RefInventary, RefPhSkz, Amount, LoadedAmount, RefSrcLocation, RefDestLocation)
        VALUES (pInventary, vPhSkz, pAmount, pAmount, vSrcLocation, pDestLocation);
    INSERT INTO CYBEREL_WMS.Movements (MovementType, RefPhSkz, RefSrcLocation, RefDestLocation, Amount, RefInventary, RefUser, Terminal, `Date`)
        VALUES (pMovementType, vPhSkz, vSrcLocation, pDestLocation, pAmount, pInventary, pUser, pTerminal, NOW());
    COMMIT;
END //
DELIMITER ;
