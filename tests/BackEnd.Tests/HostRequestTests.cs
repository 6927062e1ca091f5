/*
 * Sends receipt-field, extension-listing and tax requests through a runtime context from Runtime
 * and checks the values the extension answers with. xUnit builds a new instance for each test, so
 * the constructor empties the setup, warehouse and info-code tables and writes one setup row
 * before every test. The receipt tests depend on that row: the first tax group "PPN", the comment
 * marker "#" and the factor 0.9. Order and Line build sales data. Respond sends a custom receipt
 * field request and Field keeps only its Value, while Tax sends a tax request and returns the
 * transaction that comes back.
 */
namespace BackEnd.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.Dynamics.Commerce.Runtime;
    using Microsoft.Dynamics.Commerce.Runtime.DataModel;
    using Microsoft.Dynamics.Commerce.Runtime.Messages;
    using Microsoft.Dynamics.Commerce.Runtime.Services.Messages;
    using Xunit;

    /// <summary>The requests that the host itself sends: receipt fields, the package listing and tax.</summary>
    public class HostRequestTests
    {
        public HostRequestTests()
        {
            // Truncating first keeps rows written by an earlier test, such as info-code rows or a
            // warehouse flag, from leaking into the next one.
            Database.Execute("TRUNCATE ext.KRECOMMERCESETUP, ext.KREINVENTLOCATION, ax.RETAILTRANSACTIONINFOCODETRANS");
            // The column order matches the row read in LanbeNexDatabaseTests: BKP group, DTP
            // group, a third group, the item-comment marker, two more values, then the DPP-other
            // factor. The 0.9 here turns a DPP of 10000 into the DPPOTHER of 9000 below.
            Database.Execute("INSERT INTO ext.KRECOMMERCESETUP VALUES ('PPN', 'DTP', 'FTZ', '#', 'CARD', '1', 0.9)");
        }

        [Fact]
        public async Task ExtensionPackageListingHoldsThisPackage()
        {
            var response = await Runtime.Context().ExecuteAsync<GetExtensionPackageDefinitionsResponse>(new GetExtensionPackageDefinitionsRequest());

            // Exactly one package must be listed. Assert.Single fails on zero or several and
            // returns the one element.
            var package = Assert.Single(response.ExtensionPackageDefinitions);
            Assert.Equal("WELVEVIKRetCommerce.Extensions", package.Name);
            Assert.Equal("Selsaza", package.Publisher);
            Assert.True(package.IsEnabled);
        }

        [Fact]
        public async Task SaleReturnTextTellsSaleReturnAndVoided()
        {
            // A positive AmountPaid reads as a sale, a negative subtotal and payment as a return,
            // and an empty ReceiptId as a voided transaction.
            Assert.Equal("**SALE**", await Field("SALERETURNTXT", new SalesOrder { AmountPaid = 100, ReceiptId = "R1" }));
            Assert.Equal("**RETURN**", await Field("SALERETURNTXT", new SalesOrder { SubtotalAmountWithoutTax = -100, AmountPaid = -100, ReceiptId = "R1" }));
            Assert.Equal("**VOIDED TRANSACTION**", await Field("SALERETURNTXT", new SalesOrder { ReceiptId = "" }));
        }

        [Fact]
        public async Task SubtotalSumsTheActiveLinesOrThePayment()
        {
            // The active lines give 2 × 5500 + 1 × 1000 = 12000. The voided line of 99999 added
            // next must not count.
            var order = Order(Line("PPN", 2, 5500), Line("DTP", 1, 1000));
            order.SalesLines.Add(new SalesLine { Quantity = 1, Price = 99999, IsVoided = true });

            Assert.Equal(Rp(12000m), await Field("SUBTOTALCUSTOM", order));
            // A payment transaction has no lines, so the expected subtotal is AmountPaid plus
            // TotalDiscount: 90000 + 10000 = 100000.
            Assert.Equal(Rp(100000m), await Field("SUBTOTALCUSTOM", new SalesOrder { TransactionType = SalesTransactionType.Payment, AmountPaid = 90000, TotalDiscount = 10000 }));
        }

        [Fact]
        public async Task ReprintReceiptTellsTheFirstPrintFromAReprint()
        {
            var updated = new List<object>();
            // Builds an online context whose head-office lookup answers with isPrint in its third
            // slot. Every argument sent to the update call is recorded into updated.
            RequestContext Printed(int isPrint) => Runtime.Context(setup: configuration =>
            {
                configuration.RealtimeAnswers["WELVEVIKSelectMyValuePoint"] = args => new object[] { args[0], "MV1", isPrint, 25 };
                configuration.RealtimeAnswers["WELVEVIKUpdateMyvaluePoint"] = args => { updated.AddRange(args); return new object[] { "ok" }; };
            });

            // A print flag of 0 gives the first-print text and updates the flag for transaction
            // TX1. A flag of 1 gives the reprint text. Offline, with no answer registered, the
            // first-print text is shown.
            Assert.Equal("PRINT RECEIPT", await Field("REPRINTRECEIPT", Order(), context: Printed(0)));
            Assert.Equal(new object[] { "TX1" }, updated);
            Assert.Equal("RE-PRINT RECEIPT", await Field("REPRINTRECEIPT", Order(), context: Printed(1)));
            Assert.Equal("PRINT RECEIPT", await Field("REPRINTRECEIPT", Order(), context: Runtime.Context(online: false)));
        }

        [Fact]
        public async Task ReasonCodeShowsTheFirstReasonOfAnUnpaidOrder()
        {
            var unpaid = Order();
            unpaid.AmountPaid = 0;
            var unpaidWithoutReason = Order();
            unpaidWithoutReason.AmountPaid = 0;
            unpaid.ReasonCodeLines.Add(new ReasonCodeLine { Information = "Customer left" });

            // The reason text shows only for an unpaid order that has a reason line. The column is
            // hidden for Order()'s default AmountPaid of 100 and for an unpaid order without
            // reasons.
            Assert.Equal("Customer left", await Field("REASONCODE", unpaid));
            Assert.True((await Respond("REASONCODE", Order())).HideColumn);
            Assert.True((await Respond("REASONCODE", unpaidWithoutReason)).HideColumn);
        }

        [Fact]
        public async Task InfoCodeReadsTheTransactionsInformationForTender9Only()
        {
            // Only TX1 matches the Id that Order gives, so the TX2 row shows the lookup goes by
            // transaction.
            Database.Execute("INSERT INTO ax.RETAILTRANSACTIONINFOCODETRANS VALUES ('TX1', 'Card 4111'), ('TX2', 'other')");
            var tender9 = Order();
            tender9.TenderLines.Add(new TenderLine { TenderTypeId = "9" });
            var cash = Order();
            cash.TenderLines.Add(new TenderLine { TenderTypeId = "1" });

            // Tender type "9" shows the stored text. A cash tender "1", or no tender lines at all,
            // hides the column.
            Assert.Equal("Card 4111", await Field("INFOCODE", tender9));
            Assert.True((await Respond("INFOCODE", cash)).HideColumn);
            Assert.True((await Respond("INFOCODE", Order())).HideColumn);
        }

        [Fact]
        public async Task MyValueComesFromTheCommentOrTheHeadOffice()
        {
            // The head-office answer carries the member id in its second slot. It is used only
            // when the order's Comment is empty.
            var context = Runtime.Answering("WELVEVIKSelectMyValuePoint", args => new object[] { args[0], "MV-HO", 0, 25 });
            var commented = Order();
            commented.Comment = "MV-CART";
            var uncommented = Order();
            uncommented.Comment = "";

            Assert.Equal("MV-CART", await Field("MYVALUE", commented, context: context));
            Assert.Equal("MV-HO", await Field("MYVALUE", uncommented, context: context));
        }

        [Fact]
        public async Task MyValueEarnPointShowsThePointsOnlineOnly()
        {
            // The fourth slot, 25, is the point count printed online. Offline, a fixed notice is
            // printed instead.
            Func<object[], object[]> answer = args => new object[] { args[0], "MV1", 1, 25 };

            Assert.Equal("Earning Point: 25", await Field("MYVALUEEARNPOINT", Order(), context: Runtime.Answering("WELVEVIKSelectMyValuePoint", answer)));
            Assert.Equal("System offline, please check point in 1x24 hour", await Field("MYVALUEEARNPOINT", Order(), context: Runtime.Context(online: false)));
        }

        [Fact]
        public async Task TaxBaseFieldsSumTheLinesOfTheirTaxGroups()
        {
            // Traced numbers: BKP and DPP are the PPN line's 10000 (2 × 5500 less the 1000
            // discount, also its NetAmount). BEBASPPN adds the other active lines, 3000 + 2000 +
            // 500 = 5500, including the line with an empty group. PPN is the order's TaxAmount of
            // 1100. DPPOTHER is 10000 × 0.9 = 9000.
            var order = Order(Line("PPN", 2, 5500, discount: 1000, net: 10000), Line("DTP", 1, 3000, net: 3000), Line("FTZ", 1, 2000, net: 2000), Line("", 1, 500, net: 500));
            // This voided return line in the PPN group must be left out, or BKP would reach 17000.
            order.SalesLines.Add(new SalesLine { ItemTaxGroupId = "PPN", Quantity = 1, Price = 7000, NetAmount = 7000, IsVoided = true, Status = TransactionStatus.Return });
            order.TaxAmount = 1100;

            Assert.Equal(Rp(10000m), await Field("BKP", order));
            Assert.Equal(Rp(5500m), await Field("BEBASPPN", order));
            Assert.Equal(Rp(10000m), await Field("DPP", order));
            Assert.Equal(Rp(1100m), await Field("PPN", order));
            Assert.Equal(Rp(9000m), await Field("DPPOTHER", order));
        }

        [Fact]
        public async Task ItemCommentIsHiddenWhenEmptyOrMarked()
        {
            // The setup marker is "#", so a comment carrying it is hidden and blanked, while a
            // plain comment is printed as is.
            var shown = await Respond("KREITEMCOMMENT", Order(), new SalesLine { Comment = "Gift wrap" });
            var marked = await Respond("KREITEMCOMMENT", Order(), new SalesLine { Comment = "#internal" });

            Assert.Equal("Gift wrap", shown.Value);
            Assert.False(shown.HideColumn);
            Assert.True(marked.HideColumn);
            Assert.Equal("", marked.Value);
        }

        [Fact]
        public async Task ChangeLineOfThePaymentMethodIsRemoved()
        {
            // A change line on tender "CARD-3" is dropped while a change line on cash tender "1"
            // stays. This happens through an unrelated field request (SALERETURNTXT), which edits
            // the TenderLines list of the order object it is given.
            var card = Order();
            card.TenderLines.Add(new TenderLine { TenderTypeId = "1" });
            card.TenderLines.Add(new TenderLine { TenderTypeId = "CARD-3", IsChangeLine = true });
            var cash = Order();
            cash.TenderLines.Add(new TenderLine { TenderTypeId = "1", IsChangeLine = true });

            await Field("SALERETURNTXT", card);
            await Field("SALERETURNTXT", cash);

            Assert.Equal("1", Assert.Single(card.TenderLines).TenderTypeId);
            Assert.Single(cash.TenderLines);
        }

        [Fact]
        public async Task TaxAppliesTheWarehouseDefaultGroupWhenItsFlagIsSet()
        {
            // Warehouse WH01 matches the context's InventLocationId, and the flag value 1 makes
            // every line take the warehouse's FTZ-CUST group.
            Database.Execute("INSERT INTO ext.KREINVENTLOCATION VALUES ('WH01', 1, 'FTZ-CUST', 'FTZ-VEND')");
            var transaction = Order(Line("PPN", 2, 5500, tax: 1000), Line("DTP", 1, 3000, tax: 300));

            var taxed = await Tax(transaction);

            Assert.All(taxed.SalesLines, line => Assert.Equal("FTZ-CUST", line.SalesTaxGroupId));
            Assert.All(taxed.SalesLines, line => Assert.Equal("FTZ-CUST", line.TaxOverrideCode));
            // With the override, the first line's single tax line has amount 0 and code FTZ-CUST.
            // The order total is still the sum of line taxes, 1000 + 300 = 1300.
            var taxLine = Assert.Single(taxed.SalesLines[0].TaxLines);
            Assert.Equal(0m, taxLine.Amount);
            Assert.Equal("FTZ-CUST", taxLine.TaxCode);
            Assert.Equal(1300m, taxed.TaxAmount);
        }

        [Fact]
        public async Task TaxKeepsTheItemsTaxGroupWhenTheFlagIsNotSet()
        {
            // With flag 0 the tax line keeps the item's tax group, yet SalesTaxGroupId is still
            // set to FTZ-CUST.
            Database.Execute("INSERT INTO ext.KREINVENTLOCATION VALUES ('WH01', 0, 'FTZ-CUST', 'FTZ-VEND')");
            var transaction = Order(Line("PPN", 2, 5500, tax: 1000));
            // The OLD tax line must be replaced rather than added to, so exactly one tax line
            // remains.
            transaction.SalesLines[0].TaxLines.Add(new TaxLine { TaxCode = "OLD" });

            var taxed = await Tax(transaction);

            var taxLine = Assert.Single(taxed.SalesLines[0].TaxLines);
            // The tax line amount equals the line's Price of 5500, not quantity × price (11000),
            // and it carries the order Id TX1.
            Assert.Equal(5500m, taxLine.Amount);
            Assert.Equal("PPN", taxLine.TaxCode);
            Assert.Equal("TX1", taxLine.TransactionId);
            Assert.Equal("FTZ-CUST", taxed.SalesLines[0].SalesTaxGroupId);
            Assert.Equal(1000m, taxed.TaxAmount);
        }

        /// <summary>An amount as the receipts print it: in id-ID's number format.</summary>
        private static string Rp(decimal amount)
        {
            return "Rp" + amount.ToString("N", new CultureInfo("id-ID"));
        }

        /// <summary>
        /// The defaults make a paid sale with Id TX1 and receipt R1, which the info-code and tax
        /// checks match against. The empty Comment makes MYVALUE use the head-office answer.
        /// </summary>
        private static SalesOrder Order(params SalesLine[] lines)
        {
            var order = new SalesOrder { Id = "TX1", ReceiptId = "R1", AmountPaid = 100, SubtotalAmount = 100, Comment = "", SalesLines = lines.ToList() };
            return order;
        }

        /// <summary>
        /// Every line gets LineNumber 1, and an unset discount, net or tax stays 0.
        /// </summary>
        private static SalesLine Line(string taxGroup, decimal quantity, decimal price, decimal discount = 0, decimal net = 0, decimal tax = 0)
        {
            return new SalesLine { ItemTaxGroupId = taxGroup, Quantity = quantity, Price = price, DiscountAmount = discount, NetAmount = net, TaxAmount = tax, LineNumber = 1 };
        }

        private static async Task<string> Field(string name, SalesOrder order, SalesLine line = null, RequestContext context = null)
        {
            return (await Respond(name, order, line, context)).Value;
        }

        /// <summary>
        /// Without a context, a default online one from Runtime is used. The response carries both
        /// the printed Value and HideColumn.
        /// </summary>
        private static Task<GetCustomReceiptFieldServiceResponse> Respond(string name, SalesOrder order, SalesLine line = null, RequestContext context = null)
        {
            var request = new GetSalesTransactionCustomReceiptFieldServiceRequest { CustomReceiptField = name, SalesOrder = order, SalesLine = line };
            return (context ?? Runtime.Context()).ExecuteAsync<GetCustomReceiptFieldServiceResponse>(request);
        }

        private static async Task<SalesTransaction> Tax(SalesTransaction transaction)
        {
            // The transaction from the response is returned, not the one sent, so the assertions
            // see what the service handed back.
            var response = await Runtime.Context().ExecuteAsync<CalculateTaxServiceResponse>(new CalculateTaxServiceRequest { Transaction = transaction });
            return response.Transaction;
        }
    }
}
