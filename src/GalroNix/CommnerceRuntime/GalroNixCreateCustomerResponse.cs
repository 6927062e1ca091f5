namespace GalroNix.CommnerceRuntime
{
    using System.Runtime.Serialization;
    using LanbeNex.CommerceRuntime;
    using Microsoft.Dynamics.Commerce.Runtime.DataModel;
    using Microsoft.Dynamics.Commerce.Runtime.Messages;
    using Microsoft.Dynamics.Commerce.Runtime.Services.Messages;

    /// <summary>
    /// Response object for creating a MyValue customer.
    /// </summary>
    internal class GalroNixCreateCustomerResponse : Response
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GalroNixCreateCustomerResponse" /> class.
        /// </summary>
        /// <param name="dataobject">The member.</param>
        public GalroNixCreateCustomerResponse(GalroNixEntity dataobject)
        {
            // The entity is stored as given. A null from the handler reaches the controller, which
            // returns it to the caller unchanged.
            this.DataObject = dataobject;
        }

        /// <summary>
        /// Gets the data object.
        /// </summary>
        [DataMember]
        public GalroNixEntity DataObject { get; private set; }
    }
}
