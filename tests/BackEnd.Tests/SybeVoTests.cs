/*
 * Seeds the event table with rows dated relative to today, so the tests do not age, then calls
 * SybeVoController's lookups and its registration insert with contexts from Runtime. The seeded
 * rows each differ in one way. EV1 and EV2 run from yesterday to tomorrow at S01 under offers OF1
 * and OF2, EV3 ended two days ago, and EV4 belongs to store S02.
 */
namespace BackEnd.Tests
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using SybeVo.CommerceRuntime;
    using Xunit;

    public class SybeVoTests
    {
        private readonly SybeVoController controller = new SybeVoController();

        public SybeVoTests()
        {
            // DateTime.Today is read once, so every row shares the same reference day.
            var today = DateTime.Today;
            Database.Execute("TRUNCATE ext.SYBEVODETAILPRODUCTS, ext.SYBEVOTRANSACTION");
            Database.Execute(
                "INSERT INTO ext.SYBEVODETAILPRODUCTS VALUES "
                + "('EV1', 'Run', 100000, '1', 'ITEM1', 'S01', true, true, $1, $2, 'OF1', 'dat'), "
                + "('EV2', 'Swim', 50000, '0', 'ITEM1', 'S01', true, true, $1, $2, 'OF2', 'dat'), "
                + "('EV3', 'Past', 75000, '0', 'ITEM1', 'S01', true, true, $3, $4, 'OF1', 'dat'), "
                + "('EV4', 'Other store', 1, '0', 'ITEM1', 'S02', true, true, $1, $2, 'OF1', 'dat')",
                today.AddDays(-1), today.AddDays(1), today.AddDays(-30), today.AddDays(-2));
        }

        [Fact]
        public async Task GetEventIdFindsTheStoresEventsEffectiveToday()
        {
            // By offer OF1 only EV1 comes back, since EV3 has expired and EV4 is at another store.
            // By item alone, EV1 and EV2 come back. By event id, EV3 is returned even though it
            // has expired, so that lookup ignores the dates.
            var byOffer = await this.controller.getEventId(Runtime.Context(), "ITEM1", "OF1", "");
            var byItem = await this.controller.getEventId(Runtime.Context(), "ITEM1", "", "");
            var byEvent = await this.controller.getEventId(Runtime.Context(), "ITEM1", "", "EV3");

            Assert.Equal(new[] { "EV1" }, byOffer.Results.Select(e => e.EventId));
            Assert.Equal(new[] { "EV1", "EV2" }, byItem.Results.Select(e => e.EventId));
            var past = Assert.Single(byEvent.Results);
            Assert.Equal("Past", past.EventName);
            Assert.Equal(75000m, past.Price);
        }

        [Fact]
        public async Task InsertEventRegisTransactionWritesTheRegistrationWithTheMemberId()
        {
            // The reply puts "MV-" plus the account in its second slot. The stored MYVALUEID of
            // MV-C001 shows that the last argument, C001, is the account looked up.
            var context = Runtime.Answering("searchCustomerbyAccountnum", args => new object[] { args[0], "MV-" + args[0] });

            await this.controller.insertEventRegisTransaction(context, "EV1", "Budi", "0812", "budi@example.com", "ITEM1", "2", "TX1", "R1", "C001");

            var row = Assert.Single(Database.Rows("SELECT STORE, TERMINALID, TRANSACTIONID, RECEIPTID, ITEMID, QTY, EVENTID, CUSTNAME, MYVALUEID, DATAAREAID FROM ext.SYBEVOTRANSACTION"));
            // Store, terminal and data area come from the context, and the quantity string "2" is
            // stored as the number 2.
            Assert.Equal(new object[] { "S01", "T01", "TX1", "R1", "ITEM1", 2, "EV1", "Budi", "MV-C001", "dat" }, row);
        }

        [Fact]
        public async Task GetPricebyEventIdReadsTheEventsPrice()
        {
            var prices = await this.controller.getPricebyEventId(Runtime.Context(), "EV2", "ITEM1");
            // EV3's end date is in the past, so its price lookup returns no rows, unlike the event
            // id search above.
            var expired = await this.controller.getPricebyEventId(Runtime.Context(), "EV3", "ITEM1");

            var price = Assert.Single(prices.Results);
            Assert.Equal(50000m, price.Price);
            Assert.Empty(expired.Results);
        }
    }
}
