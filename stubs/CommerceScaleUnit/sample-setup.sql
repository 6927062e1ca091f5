-- Sample setup rows that the start command loads into the host stand-in's channel database.
INSERT INTO ext.KRECOMMERCESETUP (BKP, DTP, FTZ, ITEMCOMMENT, PAYMENTMETHOD, EXCRATE, DPPOTHER)
    VALUES ('PPN', 'DTP', 'FTZ', '#', 'CARD', '1', 0.9166666667);

-- The MyValue API replacement (stubs/MyValueApi) on 127.0.0.1:5081, with the client id and secret of its settings.
INSERT INTO ext.GalroNixSetup (AutoCreateCust, MyValueClientId, MyValueClientSecret, MyValueURLCreateMyValue, MyValueURLEarningPoint,
        MyValueURLGetUser, MyValueURLGetUserPoint, MyValueURLRedeemPoint, MyValueURLRefferal, MyValueURLReturn)
    VALUES (1, 'backend-pos', 'backend-secret', 'http://127.0.0.1:5081/members', 'http://127.0.0.1:5081/points/earn',
        'http://127.0.0.1:5081/users?filterType={0}&value={1}&clientID={2}&sign={3}', '', '', '', 'http://127.0.0.1:5081/points/return');

INSERT INTO ext.KREINVENTLOCATION (InventLocationId, WELVEVIKIsDefaultSalesTaxGroup, WELVEVIKDefaultSalesTaxGroupforCust, WELVEVIKDefaultSalesTaxGroupforVend)
    VALUES ('WH01', 1, 'FTZ-CUST', 'FTZ-VEND');
