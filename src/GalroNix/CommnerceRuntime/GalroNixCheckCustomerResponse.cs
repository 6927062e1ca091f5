/*
 * Wraps one GalroNixEntity as a runtime response. The constructor receives it once, and it is
 * exposed read-only as the serialized DataObject member.
 */
using Microsoft.Dynamics.Commerce.Runtime.DataModel;
using System.Runtime.Serialization;
using Microsoft.Dynamics.Commerce.Runtime.Messages;


namespace GalroNix.CommnerceRuntime
{
    class GalroNixCheckCustomerResponse : Response
    {
        public GalroNixCheckCustomerResponse(GalroNixEntity dataobject)
        {
            DataObject = dataobject;
        }

        [DataMember]
        public GalroNixEntity DataObject
        {
            get;
            private set;
        }
    }
}
