namespace AlnoZa.CommerceRuntime
{
    using System.Runtime.Serialization;
    using Microsoft.Dynamics.Commerce.Runtime.Messages;

    /// <summary>
    /// Request to check an order.
    /// </summary>
    [DataContract]
    public sealed class AlnoZaCheckOrderRequest : Request
    {
        /// <summary>
        /// Constructor AlnoZaCheckOrderRequest
        /// </summary>
        /// <param name="orderNumber">The order number.</param>
        public AlnoZaCheckOrderRequest(string orderNumber)

        {
            // The value is stored as given, null included; the handler rejects a null order
            // number, this constructor does not.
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
