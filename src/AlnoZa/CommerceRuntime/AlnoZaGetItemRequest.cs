namespace AlnoZa.CommerceRuntime
{
    using System.Runtime.Serialization;
    using Microsoft.Dynamics.Commerce.Runtime.Messages;

    /// <summary>
    /// Request to get the item of an order.
    /// </summary>
    [DataContract]
    public sealed class AlnoZaGetItemRequest : Request
    {
        /// <summary>
        /// Constructor AlnoZaGetItemRequest
        /// </summary>
        /// <param name="orderNumber">The order number.</param>
        public AlnoZaGetItemRequest(string orderNumber)

        {
            // The value is stored as given, null included; the handler's ThrowIf.Null is what
            // rejects a missing order number.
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
