/*
 * Request message holding a transaction id and a receipt id, both fixed in the constructor. Both
 * are strings taken in that order, so swapped arguments at a call site still compile.
 */
namespace LanbeNex.CommerceRuntime
{   
    using System.Runtime.Serialization;
    using Microsoft.Dynamics.Commerce.Runtime.Messages;

    [DataContract]
    public sealed class WELVEVIKVoucherPostUpdateDataRequest : Request
    {
        public WELVEVIKVoucherPostUpdateDataRequest(string transactionId, string receiptId)
        {
            TransactionIdData = transactionId;
            ReceiptIdData = receiptId;
        }

        [DataMember]
        public string TransactionIdData { get; private set; }

        [DataMember]
        public string ReceiptIdData {get; private set; }
    }
}
