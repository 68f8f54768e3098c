-- Sample rows for trying the terminal by hand: load after db/CYBEREL_WMS.sql and stubs/ERP.sql, with the ERP database as default.
SET NAMES utf8mb4;
-- Lets the Filters row with ID 0 keep its ID.
SET SESSION sql_mode = CONCAT(@@SESSION.sql_mode, ',NO_AUTO_VALUE_ON_ZERO');

-- ERP: store 1. P004 has no EAN (its code IDS is scanned instead); P001 has an alternative EAN.
INSERT INTO SKz (ID, IDS, Nazev, EAN, RefSklad, RelSkTyp) VALUES
    (1, 'P001', 'Šroub M6x40', '8591234000011', 1, 1),
    (2, 'P002', 'Matice M6', '8591234000028', 1, 1),
    (3, 'P003', 'Podložka 6,4', '8591234000035', 1, 5),
    (4, 'P004', 'Hmoždinka 8 mm', NULL, 1, 1);
INSERT INTO SkzNC (ID, RefAg, EAN) VALUES (1, 1, '2000000000015');

INSERT INTO FA (ID, Cislo, Datum, Firma, Jmeno, Ulice, Obec) VALUES
    (1, 'FV240001', '2024-05-02 00:00:00', 'Stavebniny Novák s.r.o.', 'Petr Novák', 'Dlouhá 12', 'Brno');
INSERT INTO FApol (ID, RefAg, RefSkz0, Mnozstvi, VPrWMSVychPoc) VALUES
    (1, 1, 1, 5, 0),
    (2, 1, 2, 4, 0);
INSERT INTO SKPV (ID, Cislo, Datum, Firma, Jmeno, Ulice, Obec) VALUES
    (1, 'SP240001', '2024-05-03 00:00:00', 'Železářství Dvořák', 'Eva Dvořáková', 'Krátká 3', 'Olomouc');
INSERT INTO SKPVpol (ID, RefAg, RefSkz0, Mnozstvi, VPrWMSVychPoc) VALUES
    (1, 1, 3, 6, 0);
INSERT INTO SKMP (ID, Cislo, Datum, Firma, Jmeno, Ulice, Obec) VALUES
    (1, 'MP240001', '2024-05-04 00:00:00', 'Pobočka Zlín', 'Karel Malý', 'Nádražní 8', 'Zlín');
INSERT INTO SKMPpol (ID, RefAg, RefSkz, Mnozstvi, VPrWMSVychPoc) VALUES
    (1, 1, 2, 3, 0),
    (2, 1, 1, 2, 0);
INSERT INTO OBJ (ID, Cislo) VALUES
    (1, 'OBJ240001'),
    (2, 'OBJ240002');

INSERT INTO CYBEREL_WMS.Users (ID, Login, `Text`, Admin) VALUES
    (1, 'admin', 'Správce', 1),
    (2, 'skladnik', 'Jan Skladník', 0);
INSERT INTO CYBEREL_WMS.UserPins (ID, RefUser, Pin, Code) VALUES (1, 2, 3, '1234');

INSERT INTO CYBEREL_WMS.Halls (ID, ShortCut, `Text`) VALUES
    (1, 'A', 'Hala A'),
    (2, 'B', 'Hala B');
INSERT INTO CYBEREL_WMS.PickUpZones (ID, Name) VALUES
    (1, 'Pick-up zóna 1'),
    (2, 'Pick-up zóna 2');

-- 1 receipt, 2 stock, 3 and 4 pick-up zones, 5 and 6 expedition, 7 blocked, 8 virtual (lowest Order, so the pick-up suggestion must skip it).
INSERT INTO CYBEREL_WMS.Locations (ID, RefHall, Aisle, Rack, Floor, Window, `Order`, ToExpedition, ToReceipt, Blocked, Virtual, RefPickUpZone) VALUES
    (1, 1, '01', '01', '1', '1', 10, 0, 1, 0, 0, NULL),
    (2, 1, '01', '02', '1', '1', 20, 0, 0, 0, 0, NULL),
    (3, 1, '02', '01', '1', '1', 30, 0, 0, 0, 0, 1),
    (4, 1, '02', '02', '1', '1', 40, 0, 0, 0, 0, 2),
    (5, 2, '01', '01', '1', '1', 50, 1, 0, 0, 0, NULL),
    (6, 2, '01', '02', '1', '1', 60, 1, 0, 0, 0, NULL),
    (7, 2, '02', '01', '1', '1', 70, 0, 0, 1, 0, NULL),
    (8, 2, '99', '99', '9', '9', 5, 0, 0, 0, 1, NULL);

INSERT INTO CYBEREL_WMS.LocationItems (ID, RefLocation, RefPhSkz, Amount, `Type`) VALUES
    (1, 1, 4, 5, 1),
    (2, 1, 1, 5, 1),
    (3, 2, 1, 100, 1),
    (4, 2, 2, 50, 1),
    (5, 3, 1, 2, 1),
    (6, 4, 2, 1, 1),
    (7, 5, 1, 30, 1),
    (8, 5, 2, 20, 1),
    (9, 6, 3, 40, 1),
    (10, 7, 3, 10, 1),
    (11, 8, 2, 7, 1);
INSERT INTO CYBEREL_WMS.LocationLimits (ID, RefLocation, RefPhSkz, MinAmount) VALUES
    (1, 3, 1, 20),
    (2, 4, 2, 10);

-- Filters 0: the ERP-document screen (its [Type] 0 = PhDocTypes.FA); 1-3: supply zones (Type 1), SQLWhere limits the source locations.
INSERT INTO CYBEREL_WMS.Filters (ID, Name, SQLWhere, RefPickupZone, `Type`) VALUES
    (0, 'Expedice', 'Locations.ToExpedition = 1', NULL, 0),
    (1, 'Zóna 1 z haly A', 'Halls.ShortCut = ''A''', 1, 1),
    (2, 'Zóna 2 z haly A', 'Halls.ShortCut = ''A''', 2, 1),
    (3, 'Expedice z haly A', 'Halls.ShortCut = ''A''', NULL, 1);

-- Document numbers are IDS + LastNumber padded to 6 digits.
INSERT INTO CYBEREL_WMS.NumRanges (ID, IDS, `Type`, LastNumber) VALUES
    (1, 'PU', 301, 1),
    (2, 'PR', 401, 2),
    (3, 'INV', 501, 1),
    (4, 'PV', 601, 1),
    (5, 'DPZ', 701, 0),
    (6, 'DEX', 702, 1);

INSERT INTO CYBEREL_WMS.Inventaries (ID, Number, `Type`, ToImport, `Date`, DateCreate, Creator, DateLoaded, DateComplete, RefPickUpZone, RefFilter) VALUES
    (1, 'PR000001', 401, 0, '2024-05-06 08:00:00', '2024-05-06 08:00:00', 1, NULL, NULL, NULL, NULL),
    (2, 'PR000002', 401, 1, '2024-05-03 08:00:00', '2024-05-03 08:00:00', 1, '2024-05-03 10:00:00', '2024-05-03 10:00:00', NULL, NULL),
    (3, 'PV000001', 601, 0, '2024-05-06 08:10:00', '2024-05-06 08:10:00', 1, NULL, NULL, NULL, NULL),
    (4, 'PU000001', 301, 0, '2024-05-06 08:20:00', '2024-05-06 08:20:00', 1, NULL, NULL, NULL, NULL),
    (5, 'INV000001', 501, 0, '2024-05-06 08:30:00', '2024-05-06 08:30:00', 1, NULL, NULL, NULL, NULL),
    (6, 'DEX000001', 702, 0, '2024-05-06 08:40:00', '2024-05-06 08:40:00', 1, NULL, NULL, NULL, 3);
INSERT INTO CYBEREL_WMS.Transfers (RefInventary, RefSrcLocation, RefDestLocation) VALUES (3, NULL, NULL);
INSERT INTO CYBEREL_WMS.StockCheckLocations (ID, RefStockCheck, RefLocation) VALUES
    (1, 5, 2),
    (2, 5, 5),
    (3, 5, 6);

-- Pick-up lines (RefOrder = OBJ.ID) and supply-expedition lines (into expedition location 5).
INSERT INTO CYBEREL_WMS.InventaryItems (ID, RefInventary, RefPhSkz, Amount, LoadedAmount, RefSrcLocation, RefDestLocation, RefOrder) VALUES
    (1, 4, 1, 5, 0, NULL, NULL, 1),
    (2, 4, 2, 3, 0, NULL, NULL, 1),
    (3, 4, 3, 4, 0, NULL, NULL, 2),
    (4, 6, 1, 10, 0, NULL, 5, NULL),
    (5, 6, 2, 5, 0, NULL, 5, NULL);

INSERT INTO CYBEREL_WMS.DeliveryNotes (ID, Number, ExNumber, `Text`, `Date`, Creator, DateComplete, RefReceipt) VALUES
    (1, 'DL000001', 'D-2024-0515', 'Dodávka spojovacího materiálu', '2024-05-06 07:30:00', 1, NULL, NULL);
INSERT INTO CYBEREL_WMS.DeliveryNoteItems (ID, RefDeliveryNote, RefPhSkz, Amount, CompletedAmount, DateComplete) VALUES
    (1, 1, 1, 24, 0, NULL),
    (2, 1, 3, 12, 0, NULL);
