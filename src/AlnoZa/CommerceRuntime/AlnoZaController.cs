/*
 * Exposes three POST endpoints under the AlnoZa route prefix, each taking an order number and
 * returning an AlnoZaEntity. Each action wraps the number in its own request type and hands it to
 * the commerce runtime through the endpoint context. It then returns the DataObject of the
 * matching response. The runtime routes each request to the handler that lists its type, here
 * AlnoZaDataServices.
 */
namespace AlnoZa.CommerceRuntime
{
    using System;
    using System.Threading.Tasks;
    using Microsoft.Dynamics.Commerce.Runtime.DataModel;
    using Microsoft.Dynamics.Commerce.Runtime.Hosting.Contracts;
    using Microsoft.Dynamics.Commerce.Runtime.Messages;
    using Microsoft.Dynamics.Commerce.Runtime.RealtimeServices.Messages;
    using Newtonsoft.Json.Linq;

    [RoutePrefix("AlnoZa")]
    [BindEntity(typeof(AlnoZaEntity))]
    public class AlnoZaController : IController
    {

        [HttpPost]
        [Authorization(CommerceRoles.Customer, CommerceRoles.Device, CommerceRoles.Employee, CommerceRoles.Application)]
        public async Task<AlnoZaEntity> CheckOrderData(IEndpointContext context, string orderNum)
        {
            // A null orderNum is passed through unchanged; the handler rejects it when it
            // validates OrderNumber.
            var request = new AlnoZaCheckOrderRequest(orderNum);
            var response = await context.ExecuteAsync<AlnoZaCheckOrderResponse>(request).ConfigureAwait(false);
            return response.DataObject;
        }

        [HttpPost]
        [Authorization(CommerceRoles.Customer, CommerceRoles.Device, CommerceRoles.Employee, CommerceRoles.Application)]
        public async Task<AlnoZaEntity> GetItemGrogo(IEndpointContext context, string orderNum)
        {
            // The flow is the same as in CheckOrderData, but the handler fills only Item, Price,
            // Comment and OrderNum, plus Error when no item comes back.
            var request = new AlnoZaGetItemRequest(orderNum);
            var response = await context.ExecuteAsync<AlnoZaGetItemResponse>(request).ConfigureAwait(false);
            return response.DataObject;
        }

        [HttpPost]
        [Authorization(CommerceRoles.Customer, CommerceRoles.Device, CommerceRoles.Employee, CommerceRoles.Application)]
        public async Task<AlnoZaEntity> PayOrderData(IEndpointContext context, string orderNum)
        {
            var request = new AlnoZaPayOrderRequest(orderNum);
            var response = await context.ExecuteAsync<AlnoZaPayOrderResponse>(request).ConfigureAwait(false);
            return response.DataObject;
        }


    }
}
