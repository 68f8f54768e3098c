-- Number ranges: the next number of the range with the given prefix, as the prefix and the number
-- padded to six digits (PV000002); the third argument names the table the number is for.
DELIMITER //
CREATE PROCEDURE CYBEREL_WMS.PROC_NumRangeIncrease(IN Prefix VARCHAR(20), OUT Number VARCHAR(20), IN TableName VARCHAR(50))
BEGIN
    UPDATE CYBEREL_WMS.NumRanges SET LastNumber = LAST_INSERT_ID(LastNumber + 1) WHERE IDS = Prefix;
    IF ROW_COUNT() > 0 THEN
        SET Number = CONCAT(Prefix, LPAD(LAST_INSERT_ID(), 6, '0'));
    ELSE
        SET Number = NULL;
    END IF;
END //
DELIMITER ;
