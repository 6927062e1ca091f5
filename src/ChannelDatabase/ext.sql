-- The project's own channel database objects (schema ext), PostgreSQL dialect: only the tables, views and procedures
-- that the extension's queries and procedure calls name. Procedure argument names are the code's @parameters in
-- lower case, misspellings included.
CREATE SCHEMA ext;

CREATE TABLE ext.KRECOMMERCESETUP (
    BKP text,
    DTP text,
    FTZ text,
    ITEMCOMMENT text,
    PAYMENTMETHOD text,
    EXCRATE text,
    DPPOTHER numeric
);

CREATE TABLE ext.GalroNixSetup (
    AutoCreateCust integer,
    MyValueClientId text,
    MyValueClientSecret text,
    MyValueURLCreateMyValue text,
    MyValueURLEarningPoint text,
    MyValueURLGetUser text,
    MyValueURLGetUserPoint text,
    MyValueURLRedeemPoint text,
    MyValueURLRefferal text,
    MyValueURLReturn text
);

CREATE TABLE ext.KREINVENTLOCATION (
    InventLocationId text NOT NULL,
    WELVEVIKIsDefaultSalesTaxGroup integer,
    WELVEVIKDefaultSalesTaxGroupforCust text,
    WELVEVIKDefaultSalesTaxGroupforVend text
);

-- MyValue earns and returns queued for the head office.
CREATE TABLE ext.GALRONIXTRANS (
    AMOUNT integer,
    EXCHANGERATE integer,
    OUTLETID text,
    REFERENCENO text,
    VALUEID text,
    ACCOUNTNUM text,
    CLIENTID text,
    SIGN text,
    TRANSACTIONID text,
    ADJUSTEDREFERENCENO text,
    ADJUSTMENTTYPE text,
    DATAAREAID text
);

CREATE PROCEDURE ext.GALRONIXTRANSINSERT(amount integer, exchangerate integer, outletid text, referenceno text, valueid text,
    accountnum text, clientid text, sign text, transid text, adjustedreferenceno text, adjustmenttype text, dataareaid text)
LANGUAGE sql AS $$
    INSERT INTO ext.GALRONIXTRANS VALUES (amount, exchangerate, outletid, referenceno, valueid, accountnum, clientid, sign,
        transid, adjustedreferenceno, adjustmenttype, dataareaid);
$$;

CREATE VIEW ext.GALRONIXTRANSVIEW AS
    SELECT AMOUNT, EXCHANGERATE, OUTLETID, REFERENCENO, VALUEID, ACCOUNTNUM, TRANSACTIONID, ADJUSTEDREFERENCENO,
        ADJUSTMENTTYPE AS ADJUSMENTTYPE
    FROM ext.GALRONIXTRANS;

-- The MyValue member and points of a transaction.
CREATE TABLE ext.KRERETAILTRANSACTIONTABLE (
    TRANSACTIONID text,
    MYVALUEID text,
    POINT integer
);

CREATE PROCEDURE ext.KREINSERTRETAILTRANSTABLE(transid text, valueid text, point integer)
LANGUAGE sql AS $$
    INSERT INTO ext.KRERETAILTRANSACTIONTABLE VALUES (transid, valueid, point);
$$;

-- Event products and their registrations.
CREATE TABLE ext.SYBEVODETAILPRODUCTS (
    EVENTID text NOT NULL,
    EVENTNAME text,
    PRICE numeric,
    ISPURCHASEPRODUCT text,
    ITEMID text NOT NULL,
    RETAILCHANNELID text NOT NULL,
    STATUS boolean,
    INFOCODE boolean,
    EFFECTIVEDATE timestamp,
    EXPIRATIONDATE timestamp,
    OFFERID text,
    DATAAREAID text
);

CREATE VIEW ext.SybeVoDetailProductsView AS
    SELECT EVENTID, EVENTNAME, PRICE, ISPURCHASEPRODUCT, ITEMID, RETAILCHANNELID, STATUS, INFOCODE, EFFECTIVEDATE,
        EXPIRATIONDATE, OFFERID, DATAAREAID
    FROM ext.SYBEVODETAILPRODUCTS;

CREATE TABLE ext.SYBEVOTRANSACTION (
    RECID bigint,
    STORE text,
    TERMINALID text,
    TRANSACTIONID text,
    RECEIPTID text,
    LINENUM integer,
    ITEMID text,
    QTY integer,
    EVENTID text,
    CUSTNAME text,
    CUSTPHONE text,
    CUSTEMAIL text,
    MYVALUEID text,
    ROWVERSION integer,
    DATAAREAID text
);

CREATE PROCEDURE ext.SYBEVOTRANSACTIONINSERT(recid bigint, store text, terminalid text, transactionid text, receiptid text,
    linenum integer, itemid text, qty integer, eventid text, custname text, custphone text, custemail text, myvalueid text,
    rowversion integer, dataareaid text)
LANGUAGE sql AS $$
    INSERT INTO ext.SYBEVOTRANSACTION VALUES (recid, store, terminalid, transactionid, receiptid, linenum, itemid, qty,
        eventid, custname, custphone, custemail, myvalueid, rowversion, dataareaid);
$$;

-- Item barcodes, on the host's ax.INVENTITEMBARCODE.
CREATE PROCEDURE ext.WELVEVIKCreateItemBarcodeInsert(recid integer, barcodesetupid text, description text, inventdim text,
    itembarcode text, itemid text, qty integer, reatilshowitem integer, retailvalriantid text, unitid text, useforinput integer,
    useforprinting integer, dataareaid text)
LANGUAGE sql AS $$
    INSERT INTO ax.INVENTITEMBARCODE (RECID, BARCODESETUPID, DESCRIPTION, INVENTDIMID, ITEMBARCODE, ITEMID, QTY,
        RETAILSHOWFORITEM, RETAILVARIANTID, UNITID, USEFORINPUT, USEFORPRINTING, DATAAREAID)
    VALUES (recid, barcodesetupid, description, inventdim, itembarcode, itemid, qty, reatilshowitem, retailvalriantid, unitid,
        useforinput, useforprinting, dataareaid);
$$;

CREATE PROCEDURE ext.WELVEVIKDeleteItemBarcode(itembarcode text)
LANGUAGE sql AS $$
    DELETE FROM ax.INVENTITEMBARCODE WHERE ITEMBARCODE = WELVEVIKDeleteItemBarcode.itembarcode;
$$;

CREATE PROCEDURE ext.WELVEVIKUpdateItemBarcode(itembarcode text, newitembarcode text)
LANGUAGE sql AS $$
    UPDATE ax.INVENTITEMBARCODE SET ITEMBARCODE = newitembarcode WHERE ITEMBARCODE = WELVEVIKUpdateItemBarcode.itembarcode;
$$;
