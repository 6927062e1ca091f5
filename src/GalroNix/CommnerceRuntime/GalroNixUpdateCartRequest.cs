namespace GalroNix.CommnerceRuntime
{
    using Microsoft.Dynamics.Commerce.Runtime;
    using Microsoft.Dynamics.Commerce.Runtime.Data.Types;
    using Microsoft.Dynamics.Commerce.Runtime.DataModel;
    using Microsoft.Dynamics.Commerce.Runtime.DataServices.Messages;
    using Microsoft.Dynamics.Commerce.Runtime.Messages;
    using Microsoft.Dynamics.Commerce.Runtime.RealtimeServices.Messages;
    using Microsoft.Dynamics.Commerce.Runtime.Services.Messages;
    using CustomerOrder = Microsoft.Dynamics.Commerce.Runtime.DataModel.CustomerOrder;
    using System.Runtime.Serialization;

    /// <summary>
    /// Request to update a cart.
    /// </summary>
    [DataContract]
    internal class GalroNixUpdateCartRequest : Request
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GalroNixUpdateCartRequest" /> class.
        /// </summary>
        /// <param name="cart">The cart.</param>
        public GalroNixUpdateCartRequest(Cart cart)
        {
            // The cart is stored as given; any update logic is in the handler that receives this
            // request.
            this.Cart = cart;
        }

        /// <summary>
        /// Gets cart object.
        /// </summary>
        public Cart Cart { get; private set; }
    }

}
