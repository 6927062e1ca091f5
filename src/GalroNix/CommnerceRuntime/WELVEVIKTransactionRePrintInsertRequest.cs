/*
 * Request message carrying a transaction ID and a value ID for an insert; neither is checked for
 * null or empty here, and both are fixed after construction.
 */
using Microsoft.Dynamics.Commerce.Runtime.Messages;
using System.Runtime.Serialization;

namespace GalroNix.CommnerceRuntime
{
    [DataContract]
    internal class WELVEVIKTransactionRePrintInsertRequest : Request
    {
        public WELVEVIKTransactionRePrintInsertRequest(string transactionId, string myvalueId)
        {
            this.TransactionId = transactionId;
            this.MyvalueId = myvalueId;
        }

        public string TransactionId { get; private set; }
        public string MyvalueId { get; private set; }
    }
}
