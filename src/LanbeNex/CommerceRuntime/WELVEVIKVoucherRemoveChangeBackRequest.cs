/*
 * Request message holding a transaction id, a line number and a tender type, all fixed in the
 * constructor and serialized. The two ints are always present in the message and never null.
 */
namespace LanbeNex.CommerceRuntime
{   
    using System.Runtime.Serialization;
    using Microsoft.Dynamics.Commerce.Runtime.Messages;

    [DataContract]
    public sealed class WELVEVIKVoucherRemoveChangeBackRequest : Request
    {
        public WELVEVIKVoucherRemoveChangeBackRequest(string transactionId, int lineNum, int tenderType)
        {
            this.transactionId = transactionId;
            this.lineNum = lineNum;
            this.tenderType = tenderType;
        }

        [DataMember]
        public string transactionId { get; private set; }

        [DataMember]
        public int lineNum { get; private set; }

        [DataMember]
        public int tenderType { get; private set; }
    }
}
