/*
 * Carries one account id as a runtime request message; the constructor sets it once, and outside
 * code can only read AccountId.
 */
using System.Runtime.Serialization;
using Microsoft.Dynamics.Commerce.Runtime.Messages;


namespace GalroNix.CommnerceRuntime
{
    [DataContract]
    class GalroNixCheckCustomerRequest : Request
    {
        public GalroNixCheckCustomerRequest(string accountId)
        {
            AccountId = accountId;
        }

        public string AccountId
        {
            get;
            private set;
        }
    }
}
