/*
 * Request message carrying a store and a transaction date, both kept as plain strings with no
 * parsing or checks, and set once in the constructor.
 */
using Microsoft.Dynamics.Commerce.Runtime;
using Microsoft.Dynamics.Commerce.Runtime.Messages;
using System.Runtime.Serialization;

namespace GalroNix.CommnerceRuntime
{
    [DataContract]
    internal class WELVEVIKRetailSalesTransactionRequest : Request
    {
        public WELVEVIKRetailSalesTransactionRequest(string store, string transdate)
        {
            this.Store = store;
            this.TransDate = transdate;
        }

        public string Store { get; private set; }
        public string TransDate { get; private set; }
    }
}
