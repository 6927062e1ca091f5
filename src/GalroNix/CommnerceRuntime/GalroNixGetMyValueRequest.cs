namespace GalroNix.CommnerceRuntime
{
    using System.Runtime.Serialization;
    using Microsoft.Dynamics.Commerce.Runtime;
    using Microsoft.Dynamics.Commerce.Runtime.DataAccess;
    using Microsoft.Dynamics.Commerce.Runtime.DataModel;
    using Microsoft.Dynamics.Commerce.Runtime.Messages;
    using Microsoft.Dynamics.Commerce.Runtime.Services.Messages;
    using Microsoft.Dynamics.Commerce.Runtime.DataServices.Messages;
    using Microsoft.Dynamics.Commerce.Runtime.Data;
    using Microsoft.Dynamics.Commerce.Runtime.Services;

    /// <summary>
    /// Request to get the loyalty members.
    /// </summary>
    [DataContract]
    internal class GalroNixGetMyValueRequest : Request
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GalroNixGetMyValueRequest" /> class.
        /// </summary>
        public GalroNixGetMyValueRequest() : base()
        {
        }
    }

    /// <summary>
    /// Response to a get loyalty members request.
    /// </summary>
    internal class GalroNixGetMyValueResponse : Response
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GalroNixGetMyValueResponse" /> class.
        /// </summary>
        /// <param name="dataobject">Instance of the Entity.</param>
        public GalroNixGetMyValueResponse(PagedResult<GalroNixEntity> dataobject)
        {
            // The paged result is exposed directly, so an empty search gives an empty page and not
            // null, unless the handler passes null.
            this.DataObject = dataobject;
        }

        /// <summary>
        /// Gets instance of the Entity.
        /// </summary>
        [DataMember]
        public PagedResult<GalroNixEntity> DataObject { get; private set; }
    }
}
