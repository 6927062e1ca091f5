namespace AlnoZa.CommerceRuntime
{
    using System.Runtime.Serialization;
    using Microsoft.Dynamics.Commerce.Runtime.Messages;
    using Microsoft.Dynamics.Commerce.Runtime.DataModel;



    /// <summary>
    /// Response with the item of an order.
    /// </summary>
    public class AlnoZaGetItemResponse : Response
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AlnoZaGetItemResponse" /> class.
        /// </summary>
        /// <param name="dataobject">The order data.</param>
        public AlnoZaGetItemResponse(AlnoZaEntity dataobject)
        {
            // The entity is kept as passed, so the controller's GetItemGrogo returns this same
            // object to the caller.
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
