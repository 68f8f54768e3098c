-- Stand-in for the ERP's tables (stubs/): only the columns the terminal reads, created in the current (ERP) database.

-- Products; RefSklad: the store. RelSkTyp: product kind (the ERP-document screen takes 1 and 5).
CREATE TABLE SKz (
    ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    IDS VARCHAR(30) NOT NULL,
    Nazev VARCHAR(100) NULL,
    EAN VARCHAR(30) NULL,
    RefSklad INT NULL,
    RelSkTyp INT NULL
);

-- Alternative EANs of a product.
CREATE TABLE SkzNC (
    ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    RefAg INT NOT NULL,
    EAN VARCHAR(30) NOT NULL
);

-- Invoices; VPrWMSVychPoc on the lines: the amount loaded by the WMS.
CREATE TABLE FA (
    ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Cislo VARCHAR(30) NOT NULL,
    Datum DATETIME NULL,
    Firma VARCHAR(100) NULL,
    Jmeno VARCHAR(100) NULL,
    Ulice VARCHAR(100) NULL,
    Obec VARCHAR(100) NULL
);

CREATE TABLE FApol (
    ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    RefAg INT NOT NULL,
    RefSkz0 INT NULL,
    Mnozstvi DECIMAL(18,3) NULL,
    VPrWMSVychPoc DECIMAL(18,3) NULL
);

CREATE TABLE SKPV (
    ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Cislo VARCHAR(30) NOT NULL,
    Datum DATETIME NULL,
    Firma VARCHAR(100) NULL,
    Jmeno VARCHAR(100) NULL,
    Ulice VARCHAR(100) NULL,
    Obec VARCHAR(100) NULL
);

CREATE TABLE SKPVpol (
    ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    RefAg INT NOT NULL,
    RefSkz0 INT NULL,
    Mnozstvi DECIMAL(18,3) NULL,
    VPrWMSVychPoc DECIMAL(18,3) NULL
);

CREATE TABLE SKMP (
    ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Cislo VARCHAR(30) NOT NULL,
    Datum DATETIME NULL,
    Firma VARCHAR(100) NULL,
    Jmeno VARCHAR(100) NULL,
    Ulice VARCHAR(100) NULL,
    Obec VARCHAR(100) NULL
);

-- Unlike FApol and SKPVpol, the product column is RefSkz.
CREATE TABLE SKMPpol (
    ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    RefAg INT NOT NULL,
    RefSkz INT NULL,
    Mnozstvi DECIMAL(18,3) NULL,
    VPrWMSVychPoc DECIMAL(18,3) NULL
);

-- Orders; a pick-up line's InventaryItems.RefOrder points here.
CREATE TABLE OBJ (
    ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Cislo VARCHAR(30) NOT NULL
);
