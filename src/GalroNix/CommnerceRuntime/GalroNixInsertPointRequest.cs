namespace GalroNix.CommnerceRuntime
{
    using System.Runtime.Serialization;
    using Microsoft.Dynamics.Commerce.Runtime;
    using Microsoft.Dynamics.Commerce.Runtime.Messages;
    using Microsoft.Dynamics.Commerce.Runtime.Services.Messages;
    using Microsoft.Dynamics.Commerce.Runtime.DataAccess;
    using Microsoft.Dynamics.Commerce.Runtime.DataModel;
    using Microsoft.Dynamics.Commerce.Runtime.DataServices.Messages;
    using Newtonsoft.Json;

    /// <summary>
    /// Request to record loyalty points for a transaction.
    /// </summary>
    [DataContract]
    internal class GalroNixInsertPointRequest : Request
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GalroNixInsertPointRequest" /> class.
        /// </summary>
        public GalroNixInsertPointRequest(string transId, string valueID, int point)
        {
            // Unlike the earning requests, points arrive here as an int, so no parsing is needed.
            this.TransId = transId;
            this.ValueID = valueID;
            this.Point = point;
        }

        public string TransId { get; private set; }
        public string ValueID { get; private set; }
        /// <summary>
        /// Points may be zero or negative; nothing here limits the range.
        /// </summary>
        public int Point { get; private set; }

    }

    /// <summary>
    /// Response to an insert points request.
    /// </summary>
    internal class GalroNixInsertPointResponse : Response
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GalroNixInsertPointResponse" /> class.
        /// </summary>
        /// <param name="dataobject">The result.</param>
        public GalroNixInsertPointResponse(string dataobject)
        {
            // The result is a plain string and its meaning is set by the handler that builds it.
            this.DataObject = dataobject;
        }

        /// <summary>
        /// Gets the result.
        /// </summary>
        [DataMember]
        public string DataObject { get; private set; }
    }
}
