/*
 * Exposes a POST action under the "PaymentEDCCRT" route that wraps a tender type id in a
 * WELVEVIKPaymentEDCCRTRequest, executes it through the endpoint context and returns the
 * response's card-type page as is.
 */
namespace  LanbeNex.CommerceRuntime
{
    using System.Threading.Tasks;
    using Microsoft.Dynamics.Commerce.Runtime.DataModel;
    using Microsoft.Dynamics.Commerce.Runtime.Hosting.Contracts;
    using Microsoft.Dynamics.Commerce.Runtime.Services.Messages;
    using Microsoft.Dynamics.Commerce.Runtime;

    /// <summary>
    /// Defines the controller to handle the custom entity read operation.
    /// </summary>
    [RoutePrefix("PaymentEDCCRT")]
    [BindEntity(typeof(WELVEVIKPaymentEDCCRTEntity))]
    public class WELVEVIKPaymentEDCCRTController : IController
    {
        /// <summary>
        /// Gets cardType.
        /// </summary>
        /// <param name="context">The endpoint context.</param>
        /// <returns>The task.</returns>
        [HttpPost]
        [Authorization(CommerceRoles.Customer, CommerceRoles.Device, CommerceRoles.Employee, CommerceRoles.Application)]
        public async Task<PagedResult<CardTypeInfo>> GetCardType(
            IEndpointContext context, string tenderTypeData)
        {
            // tenderTypeData is not checked here; a null value travels to the handler and into its
            // query parameter.
            var request = new WELVEVIKPaymentEDCCRTRequest(tenderTypeData);

            var response = await context.ExecuteAsync<WELVEVIKPaymentEDCCRTResponse>(request).ConfigureAwait(false);

            // The PagedResult built by the handler is returned unchanged, so its paging limit also
            // applies to what the client receives.
            return response.paymentEdcEntity;
        }
    }
}
