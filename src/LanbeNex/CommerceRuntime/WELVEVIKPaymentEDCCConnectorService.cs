/*
 * Serves WELVEVIKPaymentEDCConnectorRequest by calling the head-office realtime method
 * "getConnectorPaymEDC" with the connector name and the current terminal's id. The terminal id
 * comes from the request context's device configuration, not from the caller. The returned
 * ReadOnlyCollection<object> is read by position into a new WELVEVIKPaymentEDCConnectorEntity,
 * which the response carries back to the controller.
 */
namespace LanbeNex.CommerceRuntime
{
    using Microsoft.Dynamics.Commerce.Runtime;
    using Microsoft.Dynamics.Commerce.Runtime.Workflows;
    using Microsoft.Dynamics.Commerce.Runtime.Data.Types;
    using Microsoft.Dynamics.Commerce.Runtime.Data;
    using Microsoft.Dynamics.Commerce.Runtime.DataModel;
    using Microsoft.Dynamics.Commerce.Runtime.Entities;
    using Microsoft.Dynamics.Commerce.Runtime.Messages;
    using Microsoft.Dynamics.Commerce.Runtime.Services.Messages;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.Dynamics.Commerce.Runtime.RealtimeServices.Messages;
    using System.Collections.ObjectModel;
    using Microsoft.Dynamics.Commerce.Runtime.DataModel.ExtensionProperties;
    using Microsoft.Dynamics.Commerce.Runtime.Entities.DataEntities;
    using CommerceEntities = Microsoft.Dynamics.Commerce.Runtime.DataModel;
    using CommerceEntity = Microsoft.Dynamics.Commerce.Runtime.DataModel.CommerceEntity;

    /// <summary>
    /// Request handler to process the payment EDC connector request.
    /// </summary>
    public class WELVEVIKPaymentEDCCConnectorService : IRequestHandlerAsync
    {
        /// <summary>
        /// Gets the collection of supported request types by this handler.
        /// </summary>
        public IEnumerable<Type> SupportedRequestTypes
        {
            get
            {
                return new[] { typeof(WELVEVIKPaymentEDCConnectorRequest) };
            }
        }
        public async Task<Response> Execute(Request request)
        {
            if (request == null)
            {
                throw new ArgumentNullException("request");
            }

            Type reqType = request.GetType();
            // The exact type comparison means only WELVEVIKPaymentEDCConnectorRequest itself is
            // served; any other type, derived types included, reaches NotSupportedException.
            if (reqType == typeof(WELVEVIKPaymentEDCConnectorRequest))
            {
                return await this.GetEDCConnector((WELVEVIKPaymentEDCConnectorRequest)request);
            }

            string message = string.Format(CultureInfo.InvariantCulture, "Request '{0}' is not supported.", reqType);
            throw new NotSupportedException(message);
        }

        /// <summary>
        /// Gets the payment EDC connector settings for the current terminal.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>The connector settings.</returns>
        private async Task<Response> GetEDCConnector(WELVEVIKPaymentEDCConnectorRequest request)
        {
            // Only five properties are filled below; Id, ConnectorId, Name and TerminalId are left
            // unset on the returned entity.
            var EDCConnectorEntity = new WELVEVIKPaymentEDCConnectorEntity();

            ThrowIf.Null(request, "request");
            // Arguments go in the order connector name, terminal id; NameData is not null-checked
            // and is passed on as given.
            var extensionRequest = new InvokeExtensionMethodRealtimeRequest("getConnectorPaymEDC", request.NameData, request.RequestContext.GetDeviceConfiguration().TerminalId);
            var response = await request.RequestContext.ExecuteAsync<InvokeExtensionMethodRealtimeResponse>(extensionRequest).ConfigureAwait(false);

            // extract values from resulting ReadOnlyCollection<object> by index
            ReadOnlyCollection<object> results = response.Result;

            // Position 0 is not read. Positions 1 to 5 map to baud rate, COM, wait time, wait loop
            // and DLL path, so a result with fewer than six elements throws
            // ArgumentOutOfRangeException. Convert.ToString turns a null element into an empty
            // string.
            EDCConnectorEntity.BaudRate = Convert.ToString(results[1]);
            EDCConnectorEntity.Com = Convert.ToString(results[2]);
            EDCConnectorEntity.WaitTime = Convert.ToString(results[3]);
            EDCConnectorEntity.WaitLoop = Convert.ToString(results[4]);
            EDCConnectorEntity.DLLPath = Convert.ToString(results[5]);
            return new WELVEVIKPaymentEDCConnectorResponse(EDCConnectorEntity);
        }


    }
}
