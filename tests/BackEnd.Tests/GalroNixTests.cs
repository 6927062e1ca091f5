/*
 * Tests GalroNixController against two things: the in-memory MyValue API replacement, started once
 * per class on a loopback port, and the shared channel database. xUnit builds a new test-class
 * instance for each test, so the constructor runs before every test. It empties the three ext
 * tables and writes one setup row that points the controller at the fixture's URLs. The fixture's
 * members stay across the whole class, so tests that create members use different emails.
 * Head-office calls are answered by lambdas passed to Runtime.Answering or to a Context setup, and
 * those lambdas often record their arguments for later assertions.
 */
namespace BackEnd.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using GalroNix.CommnerceRuntime;
    using Microsoft.AspNetCore.Builder;
    using Microsoft.AspNetCore.Hosting.Server;
    using Microsoft.AspNetCore.Hosting.Server.Features;
    using Microsoft.Dynamics.Commerce.Runtime;
    using Microsoft.Dynamics.Commerce.Runtime.DataModel;
    using Microsoft.Extensions.DependencyInjection;
    using MyValueApi;
    using Xunit;

    /// <summary>The MyValue API replacement, started once on a free loopback port.</summary>
    public sealed class MyValueApiFixture : IAsyncLifetime
    {
        /// <summary>
        /// The server checks signs with these values and the constructor copies them into the setup
        /// row, so one pair serves both sides and every sign matches.
        /// </summary>
        public const string ClientId = "pos-client";
        public const string ClientSecret = "pos-secret";
        private WebApplication server;

        public string Address { get; private set; }

        public async Task InitializeAsync()
        {
            // Port 0 makes the operating system choose a free port, so the real address is only
            // known after the server has started.
            this.server = MyValueServer.Build(new[] { "--Urls=http://127.0.0.1:0", "--MyValue:ClientId=" + ClientId, "--MyValue:ClientSecret=" + ClientSecret });
            await this.server.StartAsync();
            // Read after StartAsync because only then is the chosen port bound; Single() expects
            // exactly one listening URL, the one given in --Urls.
            this.Address = this.server.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.Single();
        }

        public Task DisposeAsync()
        {
            // Runs once after every test of the class, stopping the server whose members all the
            // tests shared.
            return this.server.DisposeAsync().AsTask();
        }
    }

    public class GalroNixTests : IClassFixture<MyValueApiFixture>
    {
        private readonly GalroNixController controller = new GalroNixController();
        /// <summary>
        /// Filled by RecordingPoints with each argument array sent to WELVEVIKInsertMyvaluePoint,
        /// in call order.
        /// </summary>
        private readonly List<object[]> pointsInserted = new List<object[]>();

        /// <summary>
        /// Every test starts from empty tables and exactly one setup row. The user URL's {0} to {3}
        /// placeholders follow the order that the server's /users route reads them: filterType,
        /// value, clientID, sign.
        /// </summary>
        public GalroNixTests(MyValueApiFixture api)
        {
            Database.Execute("TRUNCATE ext.GalroNixSetup, ext.GALRONIXTRANS, ext.KRERETAILTRANSACTIONTABLE");
            Database.Execute(
                "INSERT INTO ext.GalroNixSetup (AutoCreateCust, MyValueClientId, MyValueClientSecret, MyValueURLGetUser, MyValueURLCreateMyValue, MyValueURLEarningPoint, MyValueURLReturn) "
                + "VALUES (1, $1, $2, $3, $4, $5, $6)",
                MyValueApiFixture.ClientId,
                MyValueApiFixture.ClientSecret,
                api.Address + "/users?filterType={0}&value={1}&clientID={2}&sign={3}",
                api.Address + "/members",
                api.Address + "/points/earn",
                api.Address + "/points/return");
        }

        [Fact]
        public async Task SearchMyValueFindsTheMemberOnlineOnly()
        {
            // Goes through the controller, so the member exists in the fixture's API and its
            // MyValue id is the one the server assigned.
            var member = await this.CreateMember("Sari Dewi", "sari@example.com");

            // The stored email is lowercase and the filter type is given in upper case, yet the
            // test expects a match; the server compares the value ignoring case.
            var found = await this.controller.SearchMyValue(Runtime.Context(), "SARI@example.com", "EMAIL");
            // With the context offline the test expects the connection message and nothing else.
            var offline = await this.controller.SearchMyValue(Runtime.Context(online: false), "sari@example.com", "email");
            // A blank secret is expected to give the not-set-up answer with Id "0", checked below.
            Database.Execute("UPDATE ext.GalroNixSetup SET MyValueClientSecret = ''");
            var notSetUp = await this.controller.SearchMyValue(Runtime.Context(), "sari@example.com", "email");

            Assert.Equal(member.MyValue, found.MyValue);
            Assert.Equal("Sari Dewi", found.Name);
            Assert.Equal(1, found.AutoCreateCust);
            Assert.Equal("", found.Error);
            Assert.Equal("Please check your connection.", offline.Error);
            Assert.Equal("0", notSetUp.Id);
            Assert.StartsWith("Please setup my value setup", notSetUp.Error);
            // Restores a non-empty secret and points the user lookup at port 1 on loopback, where
            // the call is expected to fail. Only a non-empty Error is asserted because the exact
            // message comes from the HTTP stack.
            Database.Execute("UPDATE ext.GalroNixSetup SET MyValueClientSecret = 'secret', MyValueURLGetUser = 'http://127.0.0.1:1/users?filterType={0}&value={1}&clientID={2}&sign={3}'");
            var unreachable = await this.controller.SearchMyValue(Runtime.Context(), "sari@example.com", "email");
            Assert.NotEmpty(unreachable.Error);
        }

        [Fact]
        public async Task SearchMyValueAnswersTheApisDetailForAnUnknownMember()
        {
            // No test creates this email, so the server answers 404 with detail "Member not
            // found.", and the test expects that detail as the Error.
            var missing = await this.controller.SearchMyValue(Runtime.Context(), "nobody@example.com", "email");

            Assert.Equal("Member not found.", missing.Error);
        }

        [Fact]
        public async Task SearchCustByMyValueIdFallsBackToTheSecondAnswer()
        {
            // The first answer has a customer in position 0, which is returned. The second has
            // position 0 empty, and the test expects position 1, "Not found MV1", instead.
            var first = await this.controller.SearchCustByMyValueId(Runtime.Answering("WELVEVIKSearchCustomerByMyvalueId", args => new object[] { "C001", "none" }), "MV1");
            var second = await this.controller.SearchCustByMyValueId(Runtime.Answering("WELVEVIKSearchCustomerByMyvalueId", args => new object[] { "", "Not found " + args[0] }), "MV1");

            Assert.Equal("C001", first);
            Assert.Equal("Not found MV1", second);
        }

        [Fact]
        public async Task CreateMyValueLinksANewMemberAndUnlinksARefusedOne()
        {
            var calls = new List<string>();
            // Both head-office methods are replaced to log their calls in order, so the final
            // assertion checks the exact sequence of link and unlink requests.
            var context = Runtime.Context(setup: configuration =>
            {
                configuration.RealtimeAnswers["WELVEVIKUpdateCustomerMyValue"] = args => { calls.Add("update " + string.Join(" ", args)); return new object[] { "ok" }; };
                configuration.RealtimeAnswers["WELVEVIKDeleteCustomerMyValue"] = args => { calls.Add("delete " + string.Join(" ", args)); return new object[] { "ok" }; };
            });

            var made = await this.controller.CreateMyValue(context, "C001", "budi@example.com", "Budi Santoso", "0812", "", "");
            // The same email in other letter case: the server checks uniqueness ignoring case and
            // answers 409, and the refused customer is unlinked. "delete C002 " ends in a space
            // because the second argument joined is empty.
            var refused = await this.controller.CreateMyValue(context, "C002", "BUDI@example.com", "Budi Lain", "0813", "", "");

            Assert.Equal("", made.Error);
            Assert.StartsWith("MV", made.MyValue);
            Assert.Equal("Email BUDI@example.com is already registered.", refused.Error);
            Assert.Equal(new[] { "update C001 " + made.MyValue, "delete C002 " }, calls);
            // With the create URL unreachable the call fails, and the test still expects the
            // customer C003 to be unlinked afterwards.
            Database.Execute("UPDATE ext.GalroNixSetup SET MyValueURLCreateMyValue = 'http://127.0.0.1:1/members'");
            var unreachable = await this.controller.CreateMyValue(context, "C003", "tono@example.com", "Tono", "0814", "", "");
            Assert.NotEmpty(unreachable.Error);
            Assert.Equal("delete C003 ", calls.Last());
        }

        [Fact]
        public async Task GetMyValueReadsTheHeadOfficeMember()
        {
            // The answer echoes args[0] as the MyValue id and puts the customer in position 1,
            // which is read into Result.
            var member = await this.controller.GetMyValue(Runtime.Answering("WELVEVIKGetCustomerMyValue", args => new object[] { args[0], "C001" }), "MV7");

            Assert.Equal("MV7", member.MyValue);
            Assert.Equal("C001", member.Result);
        }

        [Fact]
        public async Task GetMyValueCustomerOrderReadsTheDownPayment()
        {
            // Positions are invoice, quantity, amount, an unasserted value "12.5", then the
            // contribution ratio; each string is read as a decimal.
            var context = Runtime.Answering("WELVEVIKGetDownPaymentCustOrder", args => new object[] { args[0], "2", "500000", "12.5", "0.25" });

            var invoice = await this.controller.GetMyValueCustomerOrder(context, "INV1");

            Assert.Equal("INV1", invoice.InvoiceId);
            Assert.Equal(2m, invoice.Qty);
            Assert.Equal(500000m, invoice.InvoiceAmount);
            Assert.Equal(0.25m, invoice.ContributionRatio);
        }

        [Fact]
        public async Task PopulateEarningPointMyValueQueuesTheEarn()
        {
            // Only queues the earn; no point row and no API call are checked here.
            var answer = await this.controller.PopulateEarningPointMyValue(Runtime.Context(), "TX1", "250000", "1", "OUT1", "REF1", "MV1", "C001");

            Assert.Equal("", answer.Error);
            // Assert.Equal compares the arrays element by element with Equals, so the AMOUNT
            // column must read back as an int 250000. Both adjustment columns are empty for an
            // earn.
            Assert.Equal(new object[] { 250000, "OUT1", "REF1", "MV1", "C001", "TX1", "", "", "dat" }, Assert.Single(this.QueuedTransactions()));
        }

        [Fact]
        public async Task EarningPointMyValueEarnsOnlineAndStoresThePoints()
        {
            var member = await this.CreateMember("Rina Putri", "rina@example.com");

            // 250000 is earned at one point per 10000, so 250000 / 10000 = 25 points. The second
            // call returns REF1, and the server takes back the 25 points that REF1 earned.
            var earned = await this.controller.EarningPointMyValue(this.RecordingPoints(), "TX1", "250000", "1", "OUT1", "REF1", member.MyValue, "C001");
            var returned = await this.controller.EarningPointMyValue(this.RecordingPoints(), "TX2", "250000", "1", "OUT1", "REF2", member.MyValue, "C001", "REF1", "RETURN_EARN");

            Assert.Equal(25, earned.Point);
            Assert.Equal("", earned.Error);
            Assert.Equal(25, returned.Point);
            // Refference carries the new reference REF2, not the adjusted REF1.
            Assert.Equal("REF2", returned.Refference);
            // Each online call stores its points at the head office as (transaction, member,
            // points): two calls give two rows with 25 points each.
            Assert.Equal(new[] { "TX1 " + member.MyValue + " 25", "TX2 " + member.MyValue + " 25" }, this.pointsInserted.Select(args => string.Join(" ", args)));
        }

        [Fact]
        public async Task EarningPointMyValueQueuesTheEarnOffline()
        {
            // Offline, the amount "150000.5" is expected to be queued as the whole number 150000,
            // with "y" in both adjustment columns, unlike the empty ones that the online queue
            // writes.
            var answer = await this.controller.EarningPointMyValue(Runtime.Context(online: false), "TX1", "150000.5", "1", "OUT1", "REF1", "MV1", "C001");

            Assert.Equal("connection offline", answer.Error);
            Assert.Equal(new object[] { 150000, "OUT1", "REF1", "MV1", "C001", "TX1", "y", "y", "dat" }, Assert.Single(this.QueuedTransactions()));
            // The offline earn also records the transaction and member with 0 points.
            Assert.Equal(new object[] { "TX1", "MV1", 0 }, Assert.Single(Database.Rows("SELECT TRANSACTIONID, MYVALUEID, POINT FROM ext.KRERETAILTRANSACTIONTABLE")));
        }

        [Fact]
        public async Task GetAllMyValueReadsTheEarnsQueuedOffline()
        {
            await this.controller.EarningPointMyValue(Runtime.Context(online: false), "TX1", "150000", "1", "OUT1", "REF1", "MV1", "C001");

            var queued = await this.controller.GetAllMyValue(Runtime.Context());

            var earn = Assert.Single(queued.Results);
            Assert.Equal("TX1", earn.TransId);
            Assert.Equal("MV1", earn.ValueId);
            Assert.Equal(150000, earn.Amount);
            Assert.Equal("REF1", earn.Refference);
            // Ten more queued earns make eleven, so the listing is checked past ten entries, for
            // both the online and the offline controller.
            for (int i = 2; i <= 11; i++)
            {
                await this.controller.PopulateEarningPointMyValue(Runtime.Context(), "TX" + i, "150000", "1", "OUT1", "REF" + i, "MV1", "C001");
            }

            Assert.Equal(11, (await this.controller.GetAllMyValue(Runtime.Context())).Results.Count);
            Assert.Equal(11, (await new GalroNixControllerOffline().GetAllMyValue(Runtime.Context())).Results.Count);
        }

        [Fact]
        public async Task ReturnPointMyValueQueuesTheReturn()
        {
            // A return is queued with its adjusted reference and adjustment type in the two
            // columns that stay empty for an earn.
            var answer = await this.controller.ReturnPointMyValue(Runtime.Context(), "TX2", "150000", "1", "OUT1", "REF2", "REF1", "RETURN_EARN", "MV1", "C001");

            Assert.Equal("", answer.Error);
            Assert.Equal(new object[] { 150000, "OUT1", "REF2", "MV1", "C001", "TX2", "REF1", "RETURN_EARN", "dat" }, Assert.Single(this.QueuedTransactions()));
        }

        [Fact]
        public async Task UpdateMyValueLinksTheMemberAtTheHeadOffice()
        {
            var linked = new List<object>();
            // The head-office link call is expected to receive the customer and then the MyValue
            // id, in that order.
            var context = Runtime.Answering("WELVEVIKUpdateCustomerMyValue", args => { linked.AddRange(args); return new object[] { "ok" }; });

            var answer = await this.controller.UpdateMyValue(context, "C001", "MV1");

            Assert.Equal("C001", answer.AccountNum);
            Assert.Equal(new object[] { "C001", "MV1" }, linked);
        }

        [Fact]
        public async Task CheckCustomerMyValueAnswersTheHeadOfficesText()
        {
            var answer = await this.controller.CheckCustomerMyValue(Runtime.Answering("WELVEVIKSearchCustomerMyValue", args => new object[] { "MV for " + args[0] }), "C001");

            Assert.Equal("MV for C001", answer.Error);
        }

        [Fact]
        public async Task UpdateMyvalueCartStoresTheCartsMember()
        {
            // The cart's Comment carries the MyValue id, which is stored against the cart id with
            // 0 points.
            var valid = await this.controller.UpdateMyvalueCart(Runtime.Context(), new Cart { Id = "CART1", Comment = "MV1" });

            Assert.True(valid);
            Assert.Equal(new object[] { "CART1", "MV1", 0 }, Assert.Single(Database.Rows("SELECT TRANSACTIONID, MYVALUEID, POINT FROM ext.KRERETAILTRANSACTIONTABLE")));
        }

        [Fact]
        public async Task InsertPointMyValueStoresThePointAtTheHeadOffice()
        {
            // The transaction id comes back, and the head office receives the transaction, the
            // member and the point count as given.
            var transId = await this.controller.InsertPointMyValue(this.RecordingPoints(), "TX1", "MV1", 12);

            Assert.Equal("TX1", transId);
            Assert.Equal("TX1 MV1 12", string.Join(" ", Assert.Single(this.pointsInserted)));
        }

        [Fact]
        public async Task OfflineControllerReachesTheSameHandlers()
        {
            // The offline controller is expected to give the same answer as the online one when
            // the connection is down.
            var answer = await new GalroNixControllerOffline().SearchMyValue(Runtime.Context(online: false), "sari@example.com", "email");

            Assert.Equal("Please check your connection.", answer.Error);
        }

        private Task<GalroNixEntity> CreateMember(string fullName, string email)
        {
            // The head-office link call is answered "ok" so that creating the member succeeds
            // without a real head office.
            return this.controller.CreateMyValue(Runtime.Answering("WELVEVIKUpdateCustomerMyValue", args => new object[] { "ok" }), "C001", email, fullName, "0812", "", "");
        }

        private RequestContext RecordingPoints()
        {
            // Captures the arguments of every point insert into pointsInserted and answers "ok".
            return Runtime.Answering("WELVEVIKInsertMyvaluePoint", args => { this.pointsInserted.Add(args); return new object[] { "ok" }; });
        }

        private List<object[]> QueuedTransactions()
        {
            // The column order here is the order of the expected arrays in the queue assertions.
            return Database.Rows("SELECT AMOUNT, OUTLETID, REFERENCENO, VALUEID, ACCOUNTNUM, TRANSACTIONID, ADJUSTEDREFERENCENO, ADJUSTMENTTYPE, DATAAREAID FROM ext.GALRONIXTRANS");
        }
    }
}
