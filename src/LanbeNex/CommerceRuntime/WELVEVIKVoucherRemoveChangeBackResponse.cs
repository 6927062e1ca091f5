/*
 * Response message that carries back only a transaction id, set in the constructor and serialized
 * through its single DataMember.
 */
namespace LanbeNex.CommerceRuntime
{   
    using System.Runtime.Serialization;
    using Microsoft.Dynamics.Commerce.Runtime.Messages;

    [DataContract]
    public sealed class WELVEVIKVoucherRemoveChangeBackResponse : Response
    {
        public WELVEVIKVoucherRemoveChangeBackResponse(string transactionId)
        {
                this.transactionId = transactionId;
        }

        [DataMember]
        public string transactionId { get; private set; }
    }
}
