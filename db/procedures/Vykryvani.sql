-- Vykrývání dokladů: loads an amount of a product for an ERP document (pDocType = PhDocTypes: 0 FA,
-- 1 SKPV, 2 SKMP): takes it from the product's stock on the source location, raises the loaded
-- amount (VPrWMSVychPoc) of the document's lines of that product, first line first and each up to
-- its Mnozstvi, and logs the move. Refuses more than the location holds or than is left to load.
DELIMITER //
CREATE PROCEDURE PROC_InsertDocItemLoadToWMS(IN pDocType INT, IN pDocID INT, IN pRefPhSkz INT, IN pSrcLocation INT, IN pAmount DECIMAL(18,3), IN pMovementType INT, IN pUser INT, IN pTerminal VARCHAR(50))
BEGIN
    DECLARE vStock INT;
    DECLARE vRest DECIMAL(18,3);
    DECLARE EXIT HANDLER FOR SQLEXCEPTION BEGIN ROLLBACK; RESIGNAL; END;
    START TRANSACTION;
    SET vStock = (SELECT ID FROM CYBEREL_WMS.LocationItems
        WHERE RefLocation = pSrcLocation AND RefPhSkz = pRefPhSkz AND Amount >= pAmount ORDER BY ID LIMIT 1);
    IF vStock IS NULL THEN
        SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'Na zdrojové lokaci není tolik zásoby!';
    END IF;
    CASE pDocType
        WHEN 0 THEN SET vRest = (SELECT SUM(Mnozstvi - IFNULL(VPrWMSVychPoc, 0)) FROM FApol WHERE RefAg = pDocID AND RefSkz0 = pRefPhSkz AND Mnozstvi > IFNULL(VPrWMSVychPoc, 0));
        WHEN 1 THEN SET vRest = (SELECT SUM(Mnozstvi - IFNULL(VPrWMSVychPoc, 0)) FROM SKPVpol WHERE RefAg = pDocID AND RefSkz0 = pRefPhSkz AND Mnozstvi > IFNULL(VPrWMSVychPoc, 0));
        WHEN 2 THEN SET vRest = (SELECT SUM(Mnozstvi - IFNULL(VPrWMSVychPoc, 0)) FROM SKMPpol WHERE RefAg = pDocID AND RefSkz = pRefPhSkz AND Mnozstvi > IFNULL(VPrWMSVychPoc, 0));
    END CASE;
    IF IFNULL(vRest, 0) < pAmount THEN
        SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'Na dokladu zbývá načíst méně!';
    END IF;
    UPDATE CYBEREL_WMS.LocationItems SET Amount = Amount - pAmount WHERE ID = vStock;
    -- Each open line gets what is left of the amount after the open lines before it: Free of the line, at most.
    CASE pDocType
        WHEN 0 THEN UPDATE FApol p INNER JOIN (SELECT ID, Mnozstvi - IFNULL(VPrWMSVychPoc, 0) AS Free, SUM(Mnozstvi - IFNULL(VPrWMSVychPoc, 0)) OVER (ORDER BY ID) - (Mnozstvi - IFNULL(VPrWMSVychPoc, 0)) AS Earlier
                FROM FApol WHERE RefAg = pDocID AND RefSkz0 = pRefPhSkz AND Mnozstvi > IFNULL(VPrWMSVychPoc, 0)) f ON f.ID = p.ID
            SET p.VPrWMSVychPoc = IFNULL(p.VPrWMSVychPoc, 0) + LEAST(f.Free, GREATEST(pAmount - f.Earlier, 0));
        WHEN 1 THEN UPDATE SKPVpol p INNER JOIN (SELECT ID, Mnozstvi - IFNULL(VPrWMSVychPoc, 0) AS Free, SUM(Mnozstvi - IFNULL(VPrWMSVychPoc, 0)) OVER (ORDER BY ID) - (Mnozstvi - IFNULL(VPrWMSVychPoc, 0)) AS Earlier
                FROM SKPVpol WHERE RefAg = pDocID AND RefSkz0 = pRefPhSkz AND Mnozstvi > IFNULL(VPrWMSVychPoc, 0)) f ON f.ID = p.ID
            SET p.VPrWMSVychPoc = IFNULL(p.VPrWMSVychPoc, 0) + LEAST(f.Free, GREATEST(pAmount - f.Earlier, 0));
        WHEN 2 THEN UPDATE SKMPpol p INNER JOIN (SELECT ID, Mnozstvi - IFNULL(VPrWMSVychPoc, 0) AS Free, SUM(Mnozstvi - IFNULL(VPrWMSVychPoc, 0)) OVER (ORDER BY ID) - (Mnozstvi - IFNULL(VPrWMSVychPoc, 0)) AS Earlier
                FROM SKMPpol WHERE RefAg = pDocID AND RefSkz = pRefPhSkz AND Mnozstvi > IFNULL(VPrWMSVychPoc, 0)) f ON f.ID = p.ID
            SET p.VPrWMSVychPoc = IFNULL(p.VPrWMSVychPoc, 0) + LEAST(f.Free, GREATEST(pAmount - f.Earlier, 0));
    END CASE;
    INSERT INTO CYBEREL_WMS.Movements (MovementType, RefPhSkz, RefSrcLocation, RefDestLocation, Amount, RefInventary, RefUser, Terminal, `Date`)
        VALUES (pMovementType, pRefPhSkz, pSrcLocation, NULL, pAmount, NULL, pUser, pTerminal, NOW());
    COMMIT;
END //
DELIMITER ;
