/*
 * Exposes a POST action under the "PaymentEDCConnector" route that wraps a connector name in a
 * WELVEVIKPaymentEDCConnectorRequest with single-record paging, executes it through the endpoint
 * context and returns the connector entity from the response.
 */
namespace  LanbeNex.CommerceRuntime
{
    using System.Threading.Tasks;
    using Microsoft.Dynamics.Commerce.Runtime.DataModel;
    using Microsoft.Dynamics.Commerce.Runtime.Hosting.Contracts;
    using Microsoft.Dynamics.Commerce.Runtime.Services.Messages;

    /// <summary>
    /// Defines the controller to handle the custom entity read operation.
    /// </summary>
    [RoutePrefix("PaymentEDCConnector")]
    [BindEntity(typeof(WELVEVIKPaymentEDCConnectorEntity))]
    public class WELVEVIKPaymentEDCConnectorController : IController
    {
        /// <summary>
        /// Gets custom entity details.
        /// </summary>
        /// <param name="context">The endpoint context.</param>
        /// <returns>The task.</returns>
        [HttpPost]
        [Authorization(CommerceRoles.Customer, CommerceRoles.Device, CommerceRoles.Employee, CommerceRoles.Application)]
        public async Task<WELVEVIKPaymentEDCConnectorEntity> GetEDCConnector(
            IEndpointContext context, string NameData)
        {
            QueryResultSettings queryResultSettings = QueryResultSettings.SingleRecord;
            queryResultSettings.Paging = new PagingInfo(1);
            var request = new WELVEVIKPaymentEDCConnectorRequest(NameData)
            {
                QueryResultSettings = queryResultSettings
            };

            // NameData is not checked here, and the entity in the response is returned as is,
            // including any properties the handler left unset.
            var response = await context.ExecuteAsync<WELVEVIKPaymentEDCConnectorResponse>(request).ConfigureAwait(false);

            return response.EDCConnectorEntity;
        }
    }
}
