/*
 * Handles the three AlnoZa order requests by sending each order number to a realtime extension
 * method and copying the returned positional result list onto a new AlnoZaEntity.
 * SupportedRequestTypes tells the runtime which request types to route here, and Execute
 * dispatches on the exact runtime type to the matching private method. Each private method reads
 * fixed indexes from the result, so each extension method's result layout must match the indexes
 * used for it.
 */
namespace AlnoZa.CommerceRuntime
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Threading.Tasks;
    using Microsoft.Dynamics.Commerce.Runtime;
    using Microsoft.Dynamics.Commerce.Runtime.Data;
    using Microsoft.Dynamics.Commerce.Runtime.Messages;
    using Microsoft.Dynamics.Commerce.Runtime.RealtimeServices.Messages;
    using Microsoft.Dynamics.Commerce.Runtime.DataModel;

    /// <summary>
    /// Handler for the order requests.
    /// </summary>
    internal class AlnoZaDataServices : IRequestHandlerAsync
    {

        /// <summary>
        /// Gets the collection of supported custom request types by this handler.
        /// </summary>
        public IEnumerable<Type> SupportedRequestTypes
        {
            get
            {
                // A new array is built on each read. Any request type added to Execute must also
                // be listed here, or the runtime will not route it to this handler.
                return new[]
                {
                    typeof(AlnoZaCheckOrderRequest),
                    typeof(AlnoZaPayOrderRequest),
                    typeof(AlnoZaGetItemRequest)
                };
            }
        }


        /// <summary>
        /// Execute method.
        /// </summary>
        /// <param name="request">Request object.</param>
        /// <returns>response object.</returns>
        public async Task<Response> Execute(Request request)
        {
            if (request == null)
            {
                throw new ArgumentNullException("request");
            }

            var reqType = request.GetType();
            // Types are compared exactly, so only these three concrete request classes match; any
            // other request reaches the NotSupportedException below.
            if (reqType == typeof(AlnoZaCheckOrderRequest))
            {
                return await CheckOrderData((AlnoZaCheckOrderRequest)request);
            }
            else if (reqType == typeof(AlnoZaPayOrderRequest))
            {
                return await PayOrderData((AlnoZaPayOrderRequest)request);
            }
            else if (reqType == typeof(AlnoZaGetItemRequest))
            {
                return await GetItemGrogo((AlnoZaGetItemRequest)request);
            }

            string message = string.Format(CultureInfo.InvariantCulture, "Request '{0}' is not supported.", reqType);
            throw new NotSupportedException(message);
        }

        /// <summary>
        /// Checks the order data.
        /// </summary>
        /// <param name="request">The check order request</param>
        /// <returns>The check order response</returns>
        private async Task<Response> CheckOrderData(AlnoZaCheckOrderRequest request)
        {
            ThrowIf.Null(request, "request");
            ThrowIf.Null(request.OrderNumber, "OrderNumber");

            var orderEntity = new AlnoZaEntity();

            // The order number is the only argument sent to the extension method.
            InvokeExtensionMethodRealtimeRequest extensionRequest = new InvokeExtensionMethodRealtimeRequest("WELVEVIKCheckOrder", request.OrderNumber);

            var response = await request.RequestContext.ExecuteAsync<InvokeExtensionMethodRealtimeResponse>(extensionRequest).ConfigureAwait(false);
            var results = response.Result;

            // The result needs at least five entries, in the order name, price, item, error and
            // status. Convert.ToString turns a null entry into an empty string, and
            // Convert.ToDecimal needs a numeric or parsable value.
            orderEntity.Name = Convert.ToString(results[0]);
            orderEntity.Price = Convert.ToDecimal(results[1]);
            orderEntity.Item = Convert.ToString(results[2]);
            orderEntity.Error = Convert.ToString(results[3]);
            orderEntity.Status = Convert.ToString(results[4]);
            // When the status is anything but "New Order", the status text replaces the error
            // unless the error is "Not found.". For example, error "0" with status "Paid" ends as
            // error "Paid", while error "0" with status "New Order" ends as an empty error.
            if (orderEntity.Error == "0")
            {
                orderEntity.Error = "";
            }

            if (orderEntity.Status != "New Order")
            {
                if (orderEntity.Error != "Not found.") orderEntity.Error = orderEntity.Status;
            }

            // Comment and OrderNum are both taken from the request, not from the extension result.
            orderEntity.Comment = request.OrderNumber;
            orderEntity.OrderNum = request.OrderNumber;

            return new AlnoZaCheckOrderResponse(orderEntity);
        }
        private async Task<Response> GetItemGrogo(AlnoZaGetItemRequest request)
        {
            ThrowIf.Null(request, "request");
            ThrowIf.Null(request.OrderNumber, "OrderNumber");

            var orderEntity = new AlnoZaEntity();

            InvokeExtensionMethodRealtimeRequest extensionRequest = new InvokeExtensionMethodRealtimeRequest("WELVEVIKItemGrago", request.OrderNumber);

            var response = await request.RequestContext.ExecuteAsync<InvokeExtensionMethodRealtimeResponse>(extensionRequest).ConfigureAwait(false);
            var results = response.Result;


            // Only the first result entry is used. An empty item marks the order as not found;
            // otherwise Error is left unset.
            orderEntity.Item = Convert.ToString(results[0]);
            if (orderEntity.Item == "")
            {
                orderEntity.Error = "Not found.";
            }

            // Price is fixed at 1 whatever the result contains.
            orderEntity.Price = 1;

            orderEntity.Comment = request.OrderNumber;
            orderEntity.OrderNum = request.OrderNumber;

            return new AlnoZaGetItemResponse(orderEntity);
        }
        private async Task<Response> PayOrderData(AlnoZaPayOrderRequest request)
        {
            ThrowIf.Null(request, "request");
            ThrowIf.Null(request.OrderNumber, "OrderNumber");

            var orderEntity = new AlnoZaEntity();

            InvokeExtensionMethodRealtimeRequest extensionRequest = new InvokeExtensionMethodRealtimeRequest("WELVEVIKPayOrder", request.OrderNumber);

            var response = await request.RequestContext.ExecuteAsync<InvokeExtensionMethodRealtimeResponse>(extensionRequest).ConfigureAwait(false);
            var results = response.Result;

            // Entries 0, 2, 3 and 6 are read as name, price, item and error, so the result needs
            // at least seven entries. OrderNum, Comment and Status are not set on this entity.
            orderEntity.Name = Convert.ToString(results[0]);
            orderEntity.Price = Convert.ToDecimal(results[2]);
            orderEntity.Item = Convert.ToString(results[3]);
            orderEntity.Error = Convert.ToString(results[6]);

            return new AlnoZaPayOrderResponse(orderEntity);
        }
    }
}
