using Microsoft.Dynamics.Commerce.Runtime.DataModel;
using Microsoft.Dynamics.Commerce.Runtime.Hosting.Contracts;
using Microsoft.Dynamics.Commerce.Runtime.Messages;
using Microsoft.Dynamics.Commerce.Runtime.Services.Messages;
using System.Threading.Tasks;

namespace LanbeNex.CommerceRuntime
{
    /// <summary>
    /// Represents the custom WELVEVIKCommerceSetupBound Controller.
    /// </summary>
    [BindEntity(typeof(WELVEVIKCommerceSetupEntity))]
    [RoutePrefix("WELVEVIKCommerceSetup")]
    public class WELVEVIKCommerceSetupController : IController
    {
        /// <summary>
        /// Send responses for WELVEVIKCommerceSetup variable that is set in the query parameter using the HTTP-POST method instead of the HTTP-GET method.
        /// </summary>
        /// <param name="context">The endpoint context.</param>
        /// <returns>A WELVEVIKCommerceSetupEntity.</returns>
        [HttpPost]
        [Authorization(CommerceRoles.Customer, CommerceRoles.Device, CommerceRoles.Employee)]
        public async Task<WELVEVIKCommerceSetupEntity> getdataParameters(IEndpointContext context)
        {
            // The setup table is read as a single record, and paging is limited to 1 row to match.
            QueryResultSettings queryResultSettings = QueryResultSettings.SingleRecord;
            // Paging is set on the settings object taken from SingleRecord, not on a new one.
            queryResultSettings.Paging = new PagingInfo(1);

            // The request has no parameters, so the query settings alone decide which record comes
            // back.
            var request = new WELVEVIKCommerceSetupRequest() {QueryResultSettings = queryResultSettings};
            var response = await context.ExecuteAsync<WELVEVIKCommerceSetupResponse>(request).ConfigureAwait(false);
            return response.DataObject;
        }

    }
}
