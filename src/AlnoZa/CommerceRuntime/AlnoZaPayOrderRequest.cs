namespace AlnoZa.CommerceRuntime
{
    using System.Runtime.Serialization;
    using Microsoft.Dynamics.Commerce.Runtime.Messages;

    /// <summary>
    /// Request to pay an order.
    /// </summary>
    [DataContract]
    public sealed class AlnoZaPayOrderRequest : Request
    {
        /// <summary>
        /// Constructor AlnoZaPayOrderRequest
        /// </summary>
        /// <param name="orderNumber">The order number.</param>
        public AlnoZaPayOrderRequest(string orderNumber)

        {
            // The value is stored as given, null included; the handler's ThrowIf.Null rejects a
            // missing order number.
            this.OrderNumber = orderNumber;


        }


        /// <summary>
        /// Gets the order number.
        /// </summary>
        public string OrderNumber
        {
            get;
            private set;
        }



    }
}
