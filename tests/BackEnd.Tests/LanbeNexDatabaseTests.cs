/*
 * Calls the extension's controllers directly, each with a request context from Runtime, against
 * the test database, and checks the rows they read or write. Each test truncates the tables it
 * touches and inserts its own rows first, then reads the stored columns back with Database.Rows.
 * The data area "dat", store S01 and channel 5637144576 that the expectations use come from
 * Runtime.Context's defaults, so changing those defaults breaks these tests.
 */
namespace BackEnd.Tests
{
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Threading.Tasks;
    using LanbeNex.CommerceRuntime;
    using Microsoft.Dynamics.Commerce.Runtime;
    using Xunit;

    public class LanbeNexDatabaseTests
    {
        [Fact]
        public async Task CommerceSetupReadsTheRowWithABkp()
        {
            // The first row has an empty BKP and the second a filled one. The controller must
            // return the second, as BKP1, DTP1, COMMENT1 and 0.11 show.
            Database.Execute("TRUNCATE ext.KRECOMMERCESETUP");
            Database.Execute("INSERT INTO ext.KRECOMMERCESETUP VALUES ('', 'D0', 'F0', 'C0', 'P0', '1', 1)");
            Database.Execute("INSERT INTO ext.KRECOMMERCESETUP VALUES ('BKP1', 'DTP1', 'FTZ1', 'COMMENT1', 'CASH', '15000', 0.11)");

            var setup = await new WELVEVIKCommerceSetupController().getdataParameters(Runtime.Context());

            Assert.Equal("BKP1", setup.BKP);
            Assert.Equal("DTP1", setup.DTP);
            Assert.Equal("COMMENT1", setup.ItemComment);
            Assert.Equal(0.11m, setup.DPPOther);
        }

        [Fact]
        public async Task CreateDataWritesTheBarcode()
        {
            Database.Execute("TRUNCATE ax.INVENTITEMBARCODE");

            // The result is a dictionary of the written columns. Its RECID must match the stored
            // row, and the data area comes from the context, not from the arguments.
            var barcode = await new WELVEVIKCreateItemBarcodeController().CreateData(Runtime.Context(), "ITEM1", "EAN13", "899000000001", "PCS");

            Assert.Equal("899000000001", barcode["ITEMBARCODE"]);
            var row = Assert.Single(Database.Rows("SELECT ITEMID, BARCODESETUPID, UNITID, DATAAREAID, RECID FROM ax.INVENTITEMBARCODE WHERE ITEMBARCODE = $1", "899000000001"));
            Assert.Equal(new object[] { "ITEM1", "EAN13", "PCS", "dat", barcode["RECID"] }, row);
        }

        [Fact]
        public async Task CreateBulkDataWritesEveryBarcode()
        {
            Database.Execute("TRUNCATE ax.INVENTITEMBARCODE");
            // Two entities wrapped in a PagedResult, the input that CreateBulkData takes; one call
            // must write both.
            var barcodes = new PagedResult<WELVEVIKItemBarcodeEntity>(new ReadOnlyCollection<WELVEVIKItemBarcodeEntity>(new[]
            {
                new WELVEVIKItemBarcodeEntity { itemId = "ITEM1", barcodeSetupid = "EAN13", itemBarCode = "B-1", unitID = "PCS" },
                new WELVEVIKItemBarcodeEntity { itemId = "ITEM2", barcodeSetupid = "EAN13", itemBarCode = "B-2", unitID = "BOX" },
            }));

            var answer = await new WELVEVIKCreateItemBarcodeController().CreateBulkData(Runtime.Context(), barcodes);

            Assert.Equal("Ok behasil", answer);
            var rows = Database.Rows("SELECT ITEMBARCODE, ITEMID, UNITID FROM ax.INVENTITEMBARCODE ORDER BY ITEMBARCODE");
            // Each row is joined with spaces and ordered by barcode, so the check does not depend
            // on insert order.
            Assert.Equal(new[] { "B-1 ITEM1 PCS", "B-2 ITEM2 BOX" }, rows.Select(row => string.Join(" ", row)));
        }

        [Fact]
        public async Task FindDataReadsTheBarcodeOrDataNotFound()
        {
            Database.Execute("TRUNCATE ax.INVENTITEMBARCODE");
            Database.Execute("INSERT INTO ax.INVENTITEMBARCODE (ITEMBARCODE, ITEMID, UNITID, DESCRIPTION) VALUES ('B-7', 'ITEM7', 'PCS', 'seven')");
            var controller = new WELVEVIKCreateItemBarcodeController();

            var found = await controller.FindData(Runtime.Context(), "B-7");
            var missing = await controller.FindData(Runtime.Context(), "B-8");

            Assert.Equal("ITEM7", found["ITEMID"]);
            Assert.Equal("seven", found["DESCRIPTION"]);
            // A missing barcode still gives a dictionary, with the not-found text in DESCRIPTION.
            Assert.Equal("Data not found", missing["DESCRIPTION"]);
        }

        [Fact]
        public async Task DeleteDataRemovesOnlyThatBarcode()
        {
            Database.Execute("TRUNCATE ax.INVENTITEMBARCODE");
            Database.Execute("INSERT INTO ax.INVENTITEMBARCODE (ITEMBARCODE, ITEMID) VALUES ('B-1', 'ITEM1'), ('B-2', 'ITEM2')");
            var controller = new WELVEVIKCreateItemBarcodeController();

            Assert.Equal("delete success for item barcode B-1", await controller.DeleteData(Runtime.Context(), "B-1"));
            // The second delete of B-1 finds nothing and reports it as text, while B-2 must
            // survive.
            Assert.Equal("item barcode B-1 not found", await controller.DeleteData(Runtime.Context(), "B-1"));
            Assert.Equal("B-2", Assert.Single(Database.Rows("SELECT ITEMBARCODE FROM ax.INVENTITEMBARCODE"))[0]);
        }

        [Fact]
        public async Task UpdateDataRenamesOnlyThatBarcode()
        {
            Database.Execute("TRUNCATE ax.INVENTITEMBARCODE");
            Database.Execute("INSERT INTO ax.INVENTITEMBARCODE (ITEMBARCODE, ITEMID) VALUES ('B-1', 'ITEM1'), ('B-2', 'ITEM2')");
            var controller = new WELVEVIKCreateItemBarcodeController();

            Assert.Equal("update success for item barcode B-1", await controller.UpdateData(Runtime.Context(), "B-1", "B-9"));
            // After the rename B-1 no longer exists, so the second update reports not found.
            // Ordering by ITEMID pairs the new barcode B-9 with ITEM1.
            Assert.Equal("item barcode B-1 not found", await controller.UpdateData(Runtime.Context(), "B-1", "B-10"));
            var rows = Database.Rows("SELECT ITEMBARCODE, ITEMID FROM ax.INVENTITEMBARCODE ORDER BY ITEMID");
            Assert.Equal(new[] { "B-9 ITEM1", "B-2 ITEM2" }, rows.Select(row => string.Join(" ", row)));
        }

        [Fact]
        public async Task GetCardTypeReadsTheChannelsCardsOfOneTenderType()
        {
            Database.Execute("TRUNCATE ax.RETAILSTORETENDERTYPECARDTABLE");
            // The second value is the channel record id, the third the tender type and the fourth
            // the card type id. Only the context's channel 5637144576 with tender "3" must come
            // back, which leaves out DEBIT (tender 4) and AMEX (channel 1).
            Database.Execute(
                "INSERT INTO ax.RETAILSTORETENDERTYPECARDTABLE VALUES (1, 5637144576, '3', 'VISA', 'Visa'), (2, 5637144576, '3', 'MC', 'Master'), "
                + "(3, 5637144576, '4', 'DEBIT', 'Debit'), (4, 1, '3', 'AMEX', 'Amex')");

            var cards = await new WELVEVIKPaymentEDCCRTController().GetCardType(Runtime.Context(), "3");

            // The ids are sorted before comparing, so the check does not depend on the order the
            // rows come back in.
            Assert.Equal(new[] { "MC", "VISA" }, cards.Results.Select(card => (string)card["CARDTYPEID"]).OrderBy(id => id));
        }

        [Fact]
        public async Task CurrentSalesTransReadsByStoreAndDateOrByStore()
        {
            Database.Execute("TRUNCATE ax.RETAILTRANSACTIONSALESTRANS");
            // T1 and T2 belong to store S01 on different days, and T3 belongs to S02. The date
            // filter therefore leaves only T1, and the store filter leaves T1 and T2.
            Database.Execute(
                "INSERT INTO ax.RETAILTRANSACTIONSALESTRANS VALUES ('T1', 1, 'S01', '8991', 'ITEM1', '2026-12-01', 3600), "
                + "('T2', 2, 'S01', '8992', 'ITEM2', '2026-12-02', 7200), ('T3', 3, 'S02', '8993', 'ITEM3', '2026-12-01', 60)");
            var controller = new WELVEVIKRetailSalesTransactionController();

            var byDate = await controller.getCurrentSalesTrans(Runtime.Context(), "S01", "2026-12-01");
            // An empty date string drops the date filter and returns both S01 lines, ITEM1 before
            // ITEM2.
            var byStore = await controller.getCurrentSalesTrans(Runtime.Context(), "S01", "");

            var line = Assert.Single(byDate.Results);
            Assert.Equal("ITEM1", line.ItemNumber);
            Assert.Equal(new DateTime(2026, 12, 1), line.TransDate);
            Assert.Equal(new[] { "ITEM1", "ITEM2" }, byStore.Results.Select(sale => sale.ItemNumber));
        }

        [Fact]
        public async Task TestingParametersReadTheMyValueSetup()
        {
            Database.Execute("TRUNCATE ext.GalroNixSetup");
            // Only four columns are set. The client id, the user lookup address and the
            // auto-create flag must be read back unchanged.
            Database.Execute("INSERT INTO ext.GalroNixSetup (AutoCreateCust, MyValueClientId, MyValueClientSecret, MyValueURLGetUser) VALUES (1, 'client', 'secret', 'http://127.0.0.1:1/user')");

            var setup = await new WELVEVIKTestingController().getdataParameters(Runtime.Context());

            Assert.Equal("client", setup.MyValueClientId);
            Assert.Equal("http://127.0.0.1:1/user", setup.MyValueURLGetUser);
            Assert.Equal(1, setup.AutoCreateCust);
        }
    }
}
