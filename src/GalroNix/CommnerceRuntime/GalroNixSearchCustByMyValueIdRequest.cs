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
    /// Request to search a customer by loyalty member id.
    /// </summary>
    [DataContract]
    internal class GalroNixSearchCustByMyValueIdRequest : Request
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GalroNixSearchCustByMyValueIdRequest" /> class.
        /// </summary>
        public GalroNixSearchCustByMyValueIdRequest(string myvalueId)
        {
            // The id is stored exactly as given, with no trimming or null check.
            this.MyvalueId = myvalueId;
        }

        public string MyvalueId { get; private set; }
    }

    /// <summary>
    /// Response to a customer search by loyalty member id.
    /// </summary>
    internal class GalroNixSearchCustByMyValueIdResponse : Response
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GalroNixSearchCustByMyValueIdResponse" /> class.
        /// </summary>
        /// <param name="retValue">The result.</param>
        public GalroNixSearchCustByMyValueIdResponse(string retValue)
        {
            // A customer match comes back as one string, and an empty or null value is how the
            // handler reports no match.
            this.RetValue = retValue;
        }

        /// <summary>
        /// Gets the result.
        /// </summary>
        [DataMember]
        public string RetValue { get; private set; }
    }
}
