// Stand-in of the commerce runtime SDK's request and response messages (namespaces Microsoft.Dynamics.Commerce.Runtime.*
// .Messages): only the messages and members that src/ calls, plus the tax response the host answers with.
namespace Microsoft.Dynamics.Commerce.Runtime.Messages
{
    using System.Collections.Generic;
    using Microsoft.Dynamics.Commerce.Runtime.DataModel;
    using Newtonsoft.Json;

    public abstract class Request
    {
        protected Request()
        {
        }

        [JsonIgnore]
        public RequestContext RequestContext { get; internal set; }

        public QueryResultSettings QueryResultSettings { get; set; }
    }

    public abstract class Response
    {
        protected Response()
        {
        }
    }

    public sealed class GetExtensionPackageDefinitionsRequest : Request
    {
    }

    public sealed class GetExtensionPackageDefinitionsResponse : Response
    {
        public ICollection<ExtensionPackageDefinition> ExtensionPackageDefinitions { get; } = new List<ExtensionPackageDefinition>();
    }
}

namespace Microsoft.Dynamics.Commerce.Runtime.DataServices.Messages
{
    using Microsoft.Dynamics.Commerce.Runtime.DataModel;
    using Microsoft.Dynamics.Commerce.Runtime.Messages;

    public abstract class DataRequest : Request
    {
        protected DataRequest()
        {
        }
    }

    public sealed class SaveSalesTransactionDataRequest : DataRequest
    {
        /// <summary>
        /// Nothing in this stub sets this property, so it stays null; the SDK's request receives
        /// the transaction through its constructor.
        /// </summary>
        public SalesTransaction SalesTransaction { get; private set; }
    }
}

namespace Microsoft.Dynamics.Commerce.Runtime.Services.Messages
{
    using Microsoft.Dynamics.Commerce.Runtime.DataModel;
    using Microsoft.Dynamics.Commerce.Runtime.Messages;

    public sealed class GetSalesTransactionCustomReceiptFieldServiceRequest : Request
    {
        public string CustomReceiptField { get; set; }

        public SalesOrder SalesOrder { get; set; }

        public SalesLine SalesLine { get; set; }
    }

    public sealed class GetCustomReceiptFieldServiceResponse : Response
    {
        public GetCustomReceiptFieldServiceResponse(string value, bool hideColumn)
        {
            this.Value = value;
            this.HideColumn = hideColumn;
        }

        public string Value { get; private set; }

        public bool HideColumn { get; private set; }
    }

    public sealed class CalculateSalesTransactionServiceRequest : Request
    {
        public CalculateSalesTransactionServiceRequest(SalesTransaction transaction, CalculationModes calculationModes)
        {
            // This stub drops the calculation modes argument, whereas the SDK's request keeps it
            // for the calculation service.
            this.Transaction = transaction;
        }

        public SalesTransaction Transaction { get; private set; }
    }

    public sealed class CalculateSalesTransactionServiceResponse : Response
    {
        public CalculateSalesTransactionServiceResponse(SalesTransaction transaction)
        {
            this.Transaction = transaction;
        }

        public SalesTransaction Transaction { get; private set; }
    }

    public sealed class CalculateTaxServiceRequest : Request
    {
        public SalesTransaction Transaction { get; set; }
    }

    public sealed class CalculateTaxServiceResponse : Response
    {
        public CalculateTaxServiceResponse(SalesTransaction transaction)
        {
            this.Transaction = transaction;
        }

        public SalesTransaction Transaction { get; private set; }
    }
}

namespace Microsoft.Dynamics.Commerce.Runtime.RealtimeServices.Messages
{
    using System.Collections.ObjectModel;
    using Microsoft.Dynamics.Commerce.Runtime.Messages;

    public sealed class InvokeExtensionMethodRealtimeRequest : Request
    {
        public InvokeExtensionMethodRealtimeRequest(string methodName, params object[] parameters)
        {
            this.MethodName = methodName;
            this.Parameters = parameters;
        }

        public string MethodName { get; private set; }

        public object[] Parameters { get; private set; }
    }

    public class InvokeMethodRealtimeResponse : Response
    {
        public InvokeMethodRealtimeResponse(object[] result)
        {
            this.Result = new ReadOnlyCollection<object>(result);
        }

        public ReadOnlyCollection<object> Result { get; private set; }
    }

    public sealed class InvokeExtensionMethodRealtimeResponse : InvokeMethodRealtimeResponse
    {
        public InvokeExtensionMethodRealtimeResponse(object[] result)
            : base(result)
        {
        }
    }
}
