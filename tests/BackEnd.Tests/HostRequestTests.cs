namespace BackEnd.Tests
{
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.Dynamics.Commerce.Runtime.Messages;
    using Xunit;

    public class HostRequestTests
    {
        [Fact]
        public async Task ExtensionPackageListingHoldsThisPackage()
        {
            var response = await Runtime.Context().ExecuteAsync<GetExtensionPackageDefinitionsResponse>(new GetExtensionPackageDefinitionsRequest());

            var package = Assert.Single(response.ExtensionPackageDefinitions);
            Assert.Equal("WELVEVIKRetCommerce.Extensions", package.Name);
            Assert.Equal("Selsaza", package.Publisher);
            Assert.True(package.IsEnabled);
        }
    }
}
