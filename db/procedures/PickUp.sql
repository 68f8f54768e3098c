-- Pick-ups: moves the amount of a pick-up line's product (InventaryItems.ID) from the source to
-- the destination location, raises the line's LoadedAmount and logs the move in Movements.
DELIMITER //
CREATE PROCEDURE PROC_PickUpTransfer(IN p_Item INT, IN p_Src INT, IN p_Dest INT, IN p_Amount DECIMAL(18,3), IN p_MovementType INT, IN p_User INT, IN p_Terminal VARCHAR(50))
BEGIN
    DECLARE v_SKz INT;
    DECLARE v_Inventary INT;
    DECLARE v_Stock INT;
    SELECT RefPhSkz, RefInventary INTO v_SKz, v_Inventary FROM CYBEREL_WMS.InventaryItems WHERE ID = p_Item;
    SET v_Stock = (SELECT ID FROM CYBEREL_WMS.LocationItems WHERE RefLocation = p_Src AND RefPhSkz = v_SKz AND Amount >= p_Amount ORDER BY ID LIMIT 1);
    IF v_Stock IS NULL THEN
        SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'Na zdrojové lokaci není dost zásoby!';
    END IF;
    UPDATE CYBEREL_WMS.LocationItems SET Amount = Amount - p_Amount WHERE ID = v_Stock;
    CALL CYBEREL_WMS.PROC_AddLocationStock(p_Dest, v_SKz, 1, p_Amount);
    UPDATE CYBEREL_WMS.InventaryItems SET LoadedAmount = IFNULL(LoadedAmount, 0) + p_Amount WHERE ID = p_Item;
    INSERT INTO CYBEREL_WMS.Movements (MovementType, RefPhSkz, RefSrcLocation, RefDestLocation, Amount, RefInventary, RefUser, Terminal, `Date`)
        VALUES (p_MovementType, v_SKz, p_Src, p_Dest, p_Amount, v_Inventary, p_User, p_Terminal, NOW());
END //
DELIMITER ;
