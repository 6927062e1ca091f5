/*
 * Tests AlnoZaController's order and item lookups. Each test supplies the head-office answer for
 * one named method through a lambda, calls the controller, and checks which positions of the
 * answer land in which fields of the result.
 */
namespace BackEnd.Tests
{
    using System.Threading.Tasks;
    using AlnoZa.CommerceRuntime;
    using Xunit;

    public class AlnoZaTests
    {
        private readonly AlnoZaController controller = new AlnoZaController();

        [Fact]
        public async Task CheckOrderDataReadsTheHeadOfficeOrder()
        {
            // The lambda's "Budi " + args[0] coming back as "Budi SO-1" shows that the order
            // number is the first argument. A fifth value of "New Order" is expected to leave
            // Error empty.
            var context = Runtime.Answering("WELVEVIKCheckOrder", args => new object[] { "Budi " + args[0], "150000.50", "ITM-1", "0", "New Order" });

            var order = await this.controller.CheckOrderData(context, "SO-1");

            Assert.Equal("Budi SO-1", order.Name);
            // The text "150000.50" is expected to be read as the decimal 150000.50.
            Assert.Equal(150000.50m, order.Price);
            Assert.Equal("ITM-1", order.Item);
            Assert.Equal("", order.Error);
            // OrderNum echoes the order number passed in, not a value from the answer.
            Assert.Equal("SO-1", order.OrderNum);
        }

        [Fact]
        public async Task CheckOrderDataAnswersAnOrderNotNewAsTheError()
        {
            var context = Runtime.Answering("WELVEVIKCheckOrder", args => new object[] { "Budi", "1", "ITM-1", "0", "Paid" });

            var order = await this.controller.CheckOrderData(context, "SO-2");

            // Any status other than "New Order" is expected to come back as the Error text itself.
            Assert.Equal("Paid", order.Error);
        }

        [Fact]
        public async Task GetItemGrogoReadsTheItemAndNotFoundWhenEmpty()
        {
            var found = await this.controller.GetItemGrogo(Runtime.Answering("WELVEVIKItemGrago", args => new object[] { "ITM-" + args[0] }), "9");
            // An empty item in the answer gives "Not found.", while a found item leaves Error null
            // rather than empty.
            var missing = await this.controller.GetItemGrogo(Runtime.Answering("WELVEVIKItemGrago", args => new object[] { "" }), "9");

            Assert.Equal("ITM-9", found.Item);
            Assert.Null(found.Error);
            Assert.Equal("Not found.", missing.Error);
        }

        [Fact]
        public async Task PayOrderDataReadsThePaymentByPosition()
        {
            // Only positions 0, 2, 3 and 6 are asserted; the "x" fillers in positions 1, 4 and 5
            // are not expected in any checked field.
            var context = Runtime.Answering("WELVEVIKPayOrder", args => new object[] { "Budi", "x", "2500", "ITM-2", "x", "x", "ok " + args[0] });

            var order = await this.controller.PayOrderData(context, "SO-3");

            Assert.Equal("Budi", order.Name);
            Assert.Equal(2500m, order.Price);
            Assert.Equal("ITM-2", order.Item);
            Assert.Equal("ok SO-3", order.Error);
        }
    }
}
