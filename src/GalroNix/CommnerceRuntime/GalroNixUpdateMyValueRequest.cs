/*
 * Request message carrying an account number and a value identifier to its handler; both are set
 * once in the constructor and cannot change afterwards.
 */
using System.Runtime.Serialization;
using Microsoft.Dynamics.Commerce.Runtime;
using Microsoft.Dynamics.Commerce.Runtime.Messages;


namespace GalroNix.CommnerceRuntime
{
    [DataContract]
    internal class GalroNixUpdateMyValueRequest : Request
    {
        public GalroNixUpdateMyValueRequest(string accountNum, string myValueId)
        {
            this.AccountNum = accountNum;
            this.MyValueId = myValueId;
        }
        public string AccountNum { get; private set; }
        public string MyValueId { get; private set; }

    }
}
