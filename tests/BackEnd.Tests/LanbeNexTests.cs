/*
 * Calls the bound, EDC connector and reprint controllers with contexts from Runtime.Answering,
 * where a registered answer replies for each head-office method. Each answer either echoes its
 * arguments into the reply or records them. Echoing shows which argument lands in which result
 * field, and recording shows which arguments the controller sends and in what order. No database
 * rows are used here.
 */
namespace BackEnd.Tests
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using LanbeNex.CommerceRuntime;
    using Xunit;

    public class LanbeNexTests
    {
        private readonly WELVEVIKBoundController bound = new WELVEVIKBoundController();

        [Fact]
        public async Task CheckVoucherReadsTheVoucherAndKeepsAZeroAmount()
        {
            // The reply slots are result text, amount as a string, voucher id and status. The
            // amount "50000" must parse to 50000, and "0" must come through as 0.
            var voucher = await this.bound.CheckVoucherEntityRequest(Runtime.Answering("paymentVoucher", args => new object[] { "OK", "50000", args[0], "Active" }), "V1");
            var zero = await this.bound.CheckVoucherEntityRequest(Runtime.Answering("paymentVoucher", args => new object[] { "OK", "0", args[0], "Active" }), "V2");

            Assert.Equal("OK", voucher.ResultInfoData);
            Assert.Equal(50000m, voucher.TotalAmountData);
            Assert.Equal("V1", voucher.VoucherIdData);
            Assert.Equal("Active", voucher.StatusData);
            Assert.Equal(0m, zero.TotalAmountData);
        }

        [Fact]
        public async Task VoucherUpdateReservesTheVoucherAtTheHeadOffice()
        {
            // The echo into "Reserved TX1 C001", V1 and WH01 shows the argument order: voucher id,
            // warehouse, transaction id, then C001.
            var context = Runtime.Answering("updateVoucherPayment", args => new object[] { "Reserved " + args[2] + " " + args[3], args[0], args[1] });

            var voucher = await this.bound.VoucherUpdateEntityRequest(context, "V1", "WH01", "TX1", "C001");

            Assert.Equal("Reserved TX1 C001", voucher.ResultInfoData);
            Assert.Equal("V1", voucher.VoucherIdData);
            Assert.Equal("WH01", voucher.WarehouseIdData);
            Assert.Equal(10m, voucher.TotalAmountData);
        }

        [Fact]
        public async Task VoucherPostUpdatePostsTheTransactionsVoucher()
        {
            // The reply's second and third slots echo the transaction and receipt ids, which shows
            // the order in which they are sent.
            var context = Runtime.Answering("postUpdateVoucherPayment", args => new object[] { "Posted", args[0], args[1] });

            var voucher = await this.bound.VoucherPostUpdateRequest(context, "TX1", "R1");

            Assert.Equal("Posted", voucher.ResultInfoData);
            Assert.Equal("TX1", voucher.TransactionIdData);
            Assert.Equal("R1", voucher.ReceiptIdData);
        }

        [Fact]
        public async Task RemoveChangeBackAsksTheHeadOfficeWithTheTenderLine()
        {
            var asked = new List<object>();
            var context = Runtime.Answering("removeChangeBack", args => { asked.AddRange(args); return new object[] { "ok" }; });

            // The controller must send the transaction id, 2 and 12 in that order, and it returns
            // the transaction id.
            var transactionId = await this.bound.RemoveChangeBack(context, "TX1", 2, 12);

            Assert.Equal("TX1", transactionId);
            Assert.Equal(new object[] { "TX1", 2, 12 }, asked);
        }

        [Fact]
        public async Task VoucherCancelResetsTheVoucherAtTheHeadOffice()
        {
            var asked = new List<object>();
            var context = Runtime.Answering("updateIsUse", args => { asked.AddRange(args); return new object[] { "ok" }; });

            Assert.Equal("V1", await this.bound.VoucherCancel(context, "V1"));
            Assert.Equal(new object[] { "V1" }, asked);
        }

        [Fact]
        public async Task GetEDCConnectorReadsTheTerminalsConnector()
        {
            // The third slot is "COM" plus the second argument, so "COMT01" shows that argument is
            // the context's terminal id T01.
            var context = Runtime.Answering("getConnectorPaymEDC", args => new object[] { args[0], "9600", "COM" + args[1], "30", "3", "/opt/edc.so" });

            var connector = await new WELVEVIKPaymentEDCConnectorController().GetEDCConnector(context, "BCA");

            Assert.Equal("9600", connector.BaudRate);
            Assert.Equal("COMT01", connector.Com);
            Assert.Equal("30", connector.WaitTime);
            Assert.Equal("3", connector.WaitLoop);
            Assert.Equal("/opt/edc.so", connector.DLLPath);
        }

        [Fact]
        public async Task RePrintDataStoresAZeroPointForTheTransaction()
        {
            var asked = new List<object>();
            var context = Runtime.Answering("WELVEVIKInsertMyvaluePoint", args => { asked.AddRange(args); return new object[] { "ok" }; });

            // The recorded arguments are the transaction id, the member id and a literal 0, and
            // the transaction id is returned.
            Assert.Equal("TX1", await new WELVEVIKTransactionRePrintController().RePrintData(context, "TX1", "MV1"));
            Assert.Equal(new object[] { "TX1", "MV1", 0 }, asked);
        }
    }
}
