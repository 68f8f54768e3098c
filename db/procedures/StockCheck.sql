-- Stock checks: the counted amount of a product on a location of the stock check (Inventaries,
-- Type 501), kept as the stock check's InventaryItems row with RefDestLocation = the location.
-- Counts add up; DeleteAmount drops what was counted there before.
DELIMITER //
CREATE PROCEDURE PROC_InsertStockCheckItemToWMS(IN p_StockCheck INT, IN p_Location INT, IN p_SKz INT, IN p_Amount DECIMAL(18,3), IN p_DeleteAmount TINYINT(1), IN p_User INT, IN p_Terminal VARCHAR(50))
BEGIN
    IF p_DeleteAmount THEN
        DELETE FROM CYBEREL_WMS.InventaryItems WHERE RefInventary = p_StockCheck AND RefDestLocation = p_Location AND RefPhSkz = p_SKz;
    END IF;
    IF EXISTS (SELECT ID FROM CYBEREL_WMS.InventaryItems WHERE RefInventary = p_StockCheck AND RefDestLocation = p_Location AND RefPhSkz = p_SKz) THEN
        UPDATE CYBEREL_WMS.InventaryItems SET Amount = Amount + p_Amount
            WHERE RefInventary = p_StockCheck AND RefDestLocation = p_Location AND RefPhSkz = p_SKz;
    ELSE
        INSERT INTO CYBEREL_WMS.InventaryItems (RefInventary, RefPhSkz, Amount, RefDestLocation)
            VALUES (p_StockCheck, p_SKz, p_Amount, p_Location);
    END IF;
END //
DELIMITER ;
