using System.Runtime.Serialization;
using Microsoft.Dynamics.Commerce.Runtime;
using Microsoft.Dynamics.Commerce.Runtime.DataAccess;
using Microsoft.Dynamics.Commerce.Runtime.DataModel;
using Microsoft.Dynamics.Commerce.Runtime.Messages;
using Microsoft.Dynamics.Commerce.Runtime.Services.Messages;
using Microsoft.Dynamics.Commerce.Runtime.DataServices.Messages;

namespace GalroNix.CommnerceRuntime
{
    /// <summary>
    /// Request to search a loyalty member.
    /// </summary>
    [DataContract]
    internal class GalroNixSearchMyValueRequest : Request
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GalroNixSearchMyValueRequest" /> class.
        /// </summary>
        public GalroNixSearchMyValueRequest(string valueFilter, string typeFilter)
        {
            // Both filters are kept as given; how the type filter chooses what the value filter
            // matches is up to the handler.
            this.ValueFilter = valueFilter;
            this.TypeFilter = typeFilter;
        }

        public string ValueFilter { get; private set; }
        public string TypeFilter { get; private set; }
    }

    /// <summary>
    /// Response to a loyalty member search.
    /// </summary>
    internal class GalroNixSearchMyValueResponse : Response
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GalroNixSearchMyValueResponse" /> class.
        /// </summary>
        /// <param name="dataobject">Instance of the Entity.</param>
        public GalroNixSearchMyValueResponse(GalroNixEntity dataobject)
        {
            // DataObject may be null when no member is found, depending on the handler.
            this.DataObject = dataobject;
        }

        /// <summary>
        /// Gets instance of the Entity.
        /// </summary>
        [DataMember]
        public GalroNixEntity DataObject { get; private set; }
    }
}
