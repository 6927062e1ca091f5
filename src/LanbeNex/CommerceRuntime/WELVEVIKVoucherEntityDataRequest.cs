/*
 * Request message holding a single voucher id. It is set in the constructor, has no setter outside
 * the class, and is serialized as a DataMember.
 */
namespace LanbeNex.CommerceRuntime
{   
    using System.Runtime.Serialization;
    using Microsoft.Dynamics.Commerce.Runtime.Messages;

    [DataContract]
    public sealed class WELVEVIKVoucherEntityDataRequest : Request
    {
        public WELVEVIKVoucherEntityDataRequest(string voucherIdData)
        {
            this.voucherIdData = voucherIdData; 
        }

        [DataMember]
        public string voucherIdData { get; private set; }
    }
}
