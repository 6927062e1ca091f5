/*
 * A parameterless runtime request whose type alone identifies the operation; it carries no data.
 */
using System.Runtime.Serialization;
using Microsoft.Dynamics.Commerce.Runtime.Messages;

namespace GalroNix.CommnerceRuntime
{
    [DataContract]
    public class WELVEVIKGetParamTestingRequest : Request
    {

        public WELVEVIKGetParamTestingRequest()
        {

        }

    }
}
