namespace GalroNix.CommnerceRuntime
{
    using System.Runtime.Serialization;
    using Microsoft.Dynamics.Commerce.Runtime;
    using Microsoft.Dynamics.Commerce.Runtime.DataAccess;
    using Microsoft.Dynamics.Commerce.Runtime.DataModel;
    using Microsoft.Dynamics.Commerce.Runtime.Messages;
    using Microsoft.Dynamics.Commerce.Runtime.Services.Messages;
    using Microsoft.Dynamics.Commerce.Runtime.DataServices.Messages;

    /// <summary>
    /// Request to get the down payment figures of a customer order invoice.
    /// </summary>
    [DataContract]
    internal class GalroNixGetDownPaymentCustOrderRequest : Request
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GalroNixGetDownPaymentCustOrderRequest" /> class.
        /// </summary>
        public GalroNixGetDownPaymentCustOrderRequest(string invoiceId)
        {
            // The invoice id is passed through unchecked; null or empty is left for the handler to
            // deal with.
            this.InvoiceId = invoiceId;
        }

        public string InvoiceId { get; private set; }
    }

    /// <summary>
    /// Response to a down payment customer order request.
    /// </summary>
    internal class GalroNixGetDownPaymentCustOrderResponse : Response
    {
        /// <summary>
        /// This field is filled only by the paged constructor and is not exposed, so those results
        /// are not serialized with the response.
        /// </summary>
        PagedResult<GalroNixInvoiceEntity> queryResults;
        /// <summary>
        /// Initializes a new instance of the <see cref="GalroNixGetDownPaymentCustOrderResponse" /> class.
        /// </summary>
        /// <param name="dataobject">Instance of the Entity.</param>
        public GalroNixGetDownPaymentCustOrderResponse(GalroNixInvoiceEntity dataobject)
        {
            this.DataObject = dataobject;
        }
        /// <summary>
        /// A response built from paged results leaves DataObject null, because only the other
        /// constructor sets it.
        /// </summary>
        public GalroNixGetDownPaymentCustOrderResponse(PagedResult<GalroNixInvoiceEntity> queryResults)
        {
            this.queryResults = queryResults;
        }

        /// <summary>
        /// Gets instance of the Entity.
        /// </summary>
        [DataMember]
        public GalroNixInvoiceEntity DataObject { get; private set; }
    }
}
