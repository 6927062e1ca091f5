namespace AlnoZa.CommerceRuntime
{
    using System.Runtime.Serialization;
    using Microsoft.Dynamics.Commerce.Runtime.Messages;
    using Microsoft.Dynamics.Commerce.Runtime.DataModel;



    /// <summary>
    /// Response to an order payment.
    /// </summary>
    public class AlnoZaPayOrderResponse : Response
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AlnoZaPayOrderResponse" /> class.
        /// </summary>
        /// <param name="dataobject">The order data.</param>
        public AlnoZaPayOrderResponse(AlnoZaEntity dataobject)
        {
            // The entity is kept as passed. The controller's PayOrderData hands this object
            // straight back to the caller.
            this.DataObject = dataobject;
        }


        /// <summary>
        /// Gets the order data.
        /// </summary>
        [DataMember]
        public AlnoZaEntity DataObject
        {
            get;
            private set;
        }
    }
}
