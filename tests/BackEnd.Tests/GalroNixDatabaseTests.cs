namespace BackEnd.Tests
{
    using System.Linq;
    using System.Threading.Tasks;
    using GalroNix.CommnerceRuntime;
    using Xunit;

    public class GalroNixDatabaseTests
    {
        [Fact]
        public async Task GetAllMyValueReadsTheEarnsQueuedOffline()
        {
            Database.Execute("TRUNCATE ext.GALRONIXTRANS, ext.KRERETAILTRANSACTIONTABLE");
            var controller = new GalroNixController();
            var offline = Runtime.Context(online: false);

            await controller.EarningPointMyValue(offline, "TX1", "150000", "1", "OUT1", "REF1", "MV1", "C001");
            var queued = await controller.GetAllMyValue(Runtime.Context());

            var earn = Assert.Single(queued.Results);
            Assert.Equal("TX1", earn.TransId);
            Assert.Equal("MV1", earn.ValueId);
            Assert.Equal(150000, earn.Amount);
            Assert.Equal("REF1", earn.Refference);
        }
    }
}
