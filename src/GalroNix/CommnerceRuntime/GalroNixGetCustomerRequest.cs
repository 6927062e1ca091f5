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
    /// Request to get the customer linked to a loyalty member.
    /// </summary>
    [DataContract]
    internal class GalroNixGetCustomerRequest : Request
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GalroNixGetCustomerRequest" /> class.
        /// </summary>
        public GalroNixGetCustomerRequest(string myValueId)
        {
            // The id is stored as given; an empty or null id is not rejected here.
            this.MyValueId = myValueId;
        }

        public string MyValueId { get; private set; }
    }

    /// <summary>
    /// Response to a get customer request.
    /// </summary>
    internal class GalroNixGetCustomerResponse : Response
    {
        /// <summary>
        /// This field is set only by the paged constructor and nothing here reads it, so a response
        /// built that way has a null DataObject.
        /// </summary>
        PagedResult<GalroNixEntity> queryResults;
        /// <summary>
        /// Initializes a new instance of the <see cref="GalroNixGetCustomerResponse" /> class.
        /// </summary>
        /// <param name="dataobject">Instance of the Entity.</param>
        public GalroNixGetCustomerResponse(GalroNixEntity dataobject)
        {
            this.DataObject = dataobject;
        }

        /// <summary>
        /// With this constructor DataObject stays null; a caller reading DataObject must use the
        /// single-entity constructor.
        /// </summary>
        public GalroNixGetCustomerResponse(PagedResult<GalroNixEntity> queryResults)
        {
            this.queryResults = queryResults;
        }

        /// <summary>
        /// Gets instance of the Entity.
        /// </summary>
        [DataMember]
        public GalroNixEntity DataObject { get; private set; }
    }
}
