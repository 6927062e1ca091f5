-- Stand-in of the host's own channel tables (schema ax) that src/ reads, filters or writes, with only those columns.
-- The host's channel database is SQL Server; this is its PostgreSQL replacement for the stand-in DatabaseContext.
CREATE SCHEMA ax;

CREATE TABLE ax.INVENTITEMBARCODE (
    RECID bigint,
    ITEMBARCODE text NOT NULL,
    ITEMID text,
    BARCODESETUPID text,
    DESCRIPTION text,
    INVENTDIMID text,
    QTY numeric,
    RETAILSHOWFORITEM integer,
    RETAILVARIANTID text,
    UNITID text,
    USEFORINPUT integer,
    USEFORPRINTING integer,
    DATAAREAID text
);

CREATE TABLE ax.RETAILTRANSACTIONINFOCODETRANS (
    TRANSACTIONID text NOT NULL,
    INFORMATION text
);

CREATE TABLE ax.RETAILSTORETENDERTYPECARDTABLE (
    RECID bigint NOT NULL,
    CHANNEL bigint NOT NULL,
    TENDERTYPEID text NOT NULL,
    CARDTYPEID text,
    NAME text
);

CREATE TABLE ax.RETAILTRANSACTIONSALESTRANS (
    TRANSACTIONID text NOT NULL,
    LINENUM numeric NOT NULL,
    STORE text NOT NULL,
    BARCODE text,
    ITEMID text,
    TRANSDATE timestamp,
    TRANSTIME integer
);
