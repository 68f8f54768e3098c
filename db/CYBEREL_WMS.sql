-- CYBEREL_WMS: the WMS tables (MariaDB dialect); run after CREATE DATABASE CYBEREL_WMS, with the ERP database as default.

CREATE TABLE CYBEREL_WMS.PickUpZones (
    ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Name VARCHAR(100) NOT NULL
);

-- Type 1: supply zones (SQLWhere limits the source locations); Type 0 (= PhDocTypes.FA): the ERP-document screen's filter.
CREATE TABLE CYBEREL_WMS.Filters (
    ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Name VARCHAR(100) NOT NULL,
    SQLWhere TEXT NULL,
    RefPickupZone INT NULL,
    `Type` INT NOT NULL
);

CREATE TABLE CYBEREL_WMS.Halls (
    ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    ShortCut VARCHAR(10) NOT NULL,
    `Text` VARCHAR(100) NULL
);

CREATE TABLE CYBEREL_WMS.Locations (
    ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    RefHall INT NOT NULL,
    Aisle VARCHAR(10) NOT NULL,
    Rack VARCHAR(10) NOT NULL,
    Floor VARCHAR(10) NOT NULL,
    Window VARCHAR(10) NOT NULL,
    `Order` INT NULL,
    ToExpedition TINYINT(1) NOT NULL DEFAULT 0,
    ToReceipt TINYINT(1) NOT NULL DEFAULT 0,
    Blocked TINYINT(1) NOT NULL DEFAULT 0,
    Virtual TINYINT(1) NOT NULL DEFAULT 0,
    RefPickUpZone INT NULL
);

-- Type 1 = ordinary stock.
CREATE TABLE CYBEREL_WMS.LocationItems (
    ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    RefLocation INT NOT NULL,
    RefPhSkz INT NOT NULL,
    Amount DECIMAL(18,3) NOT NULL DEFAULT 0,
    `Type` INT NOT NULL DEFAULT 1
);

CREATE TABLE CYBEREL_WMS.LocationLimits (
    ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    RefLocation INT NOT NULL,
    RefPhSkz INT NOT NULL,
    MinAmount DECIMAL(18,3) NULL
);

CREATE TABLE CYBEREL_WMS.Users (
    ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Login VARCHAR(50) NOT NULL,
    `Text` VARCHAR(100) NULL,
    Admin TINYINT(1) NOT NULL DEFAULT 0
);

-- Pin: which PIN check (3 = closing a delivery note with differing amounts); Code: what the user types.
CREATE TABLE CYBEREL_WMS.UserPins (
    ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    RefUser INT NOT NULL,
    Pin INT NOT NULL,
    Code VARCHAR(20) NOT NULL
);

-- Every WMS document: Type 301 pick-up, 401 receipt, 501 stock check, 601 transfer, 701 supply pick-up order, 702 supply expedition order.
CREATE TABLE CYBEREL_WMS.Inventaries (
    ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Number VARCHAR(20) NULL,
    `Type` INT NOT NULL,
    ToImport TINYINT(1) NOT NULL DEFAULT 0,
    `Date` DATETIME NULL,
    DateCreate DATETIME NULL,
    Creator INT NULL,
    DateLoaded DATETIME NULL,
    DateComplete DATETIME NULL,
    RefPickUpZone INT NULL,
    RefFilter INT NULL
);

-- RefOrder: the ERP order (OBJ.ID) of a pick-up line.
CREATE TABLE CYBEREL_WMS.InventaryItems (
    ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    RefInventary INT NOT NULL,
    RefPhSkz INT NOT NULL,
    Amount DECIMAL(18,3) NULL,
    LoadedAmount DECIMAL(18,3) NULL,
    RefSrcLocation INT NULL,
    RefDestLocation INT NULL,
    RefOrder INT NULL
);

-- One row per transfer document; a non-null location fixes that side of every move.
CREATE TABLE CYBEREL_WMS.Transfers (
    RefInventary INT NOT NULL PRIMARY KEY,
    RefSrcLocation INT NULL,
    RefDestLocation INT NULL
);

-- RefStockCheck: the stock check's Inventaries.ID.
CREATE TABLE CYBEREL_WMS.StockCheckLocations (
    ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    RefStockCheck INT NOT NULL,
    RefLocation INT NOT NULL
);

-- IDS: number prefix; Type: the Inventaries.Type it numbers; LastNumber: the last number given out.
CREATE TABLE CYBEREL_WMS.NumRanges (
    ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    IDS VARCHAR(20) NOT NULL,
    `Type` INT NOT NULL,
    LastNumber INT NOT NULL DEFAULT 0
);

-- RefReceipt: the receipt (Inventaries, Type 401) the note was closed into.
CREATE TABLE CYBEREL_WMS.DeliveryNotes (
    ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Number VARCHAR(20) NULL,
    ExNumber VARCHAR(50) NULL,
    `Text` VARCHAR(255) NULL,
    `Date` DATETIME NULL,
    Creator INT NULL,
    DateComplete DATETIME NULL,
    RefReceipt INT NULL
);

CREATE TABLE CYBEREL_WMS.DeliveryNoteItems (
    ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    RefDeliveryNote INT NOT NULL,
    RefPhSkz INT NOT NULL,
    Amount DECIMAL(18,3) NULL,
    CompletedAmount DECIMAL(18,3) NULL,
    DateComplete DATETIME NULL
);

-- DateComplete: set when the loaded amount is closed into a receipt.
CREATE TABLE CYBEREL_WMS.DeliveryNoteLoadedItems (
    ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    RefDeliveryNoteItem INT NOT NULL,
    Amount DECIMAL(18,3) NULL,
    DateComplete DATETIME NULL,
    RefUser INT NULL,
    Terminal VARCHAR(50) NULL,
    `Date` DATETIME NULL
);

-- The log of stock moves, written by the procedures.
CREATE TABLE CYBEREL_WMS.Movements (
    ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    MovementType INT NOT NULL,
    RefPhSkz INT NOT NULL,
    RefSrcLocation INT NULL,
    RefDestLocation INT NULL,
    Amount DECIMAL(18,3) NOT NULL,
    RefInventary INT NULL,
    RefUser INT NULL,
    Terminal VARCHAR(50) NULL,
    `Date` DATETIME NOT NULL
);
