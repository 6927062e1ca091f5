/*
 * Response message carrying one WELVEVIKCommerceSetupEntity, assigned once in the constructor as
 * passed, null included, and read-only afterwards.
 */
using Microsoft.Dynamics.Commerce.Runtime.DataModel;
using Microsoft.Dynamics.Commerce.Runtime.Messages;
using System.Runtime.Serialization;

namespace LanbeNex.CommerceRuntime
{
    public class WELVEVIKCommerceSetupResponse : Response
    {
        public WELVEVIKCommerceSetupResponse(WELVEVIKCommerceSetupEntity dataobject)
        {
            this.DataObject = dataobject;
        }

        [DataMember]
        public WELVEVIKCommerceSetupEntity DataObject { get; private set; }
    }
}
