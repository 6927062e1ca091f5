/*
 * Response message that wraps one GalroNixEntity result, assigned once in the constructor as
 * passed, null included, and read-only afterwards.
 */
using Microsoft.Dynamics.Commerce.Runtime.DataModel;
using Microsoft.Dynamics.Commerce.Runtime.Messages;
using System.Runtime.Serialization;

namespace GalroNix.CommnerceRuntime
{
    internal class GalroNixUpdateMyValueResponse : Response
    {
        public GalroNixUpdateMyValueResponse(GalroNixEntity dataobject)
        {
            this.DataObject = dataobject;
        }

        [DataMember]
        public GalroNixEntity DataObject { get; private set; }
    }
}
