/*
 * Response message wrapping the full WELVEVIKVoucherEntity type rather than
 * WELVEVIKVoucherUpdateEntity, which is set once in the constructor and read-only afterwards.
 */
namespace LanbeNex.CommerceRuntime
{   
    using System.Runtime.Serialization;
    using Microsoft.Dynamics.Commerce.Runtime.Messages;

    [DataContract]
    public sealed class WELVEVIKVoucherUpdateEntityDataResponse : Response
    {
        public WELVEVIKVoucherUpdateEntityDataResponse(WELVEVIKVoucherEntity voucherUpdateDataEntity)
        {
            VoucherUpdateDataEntity = voucherUpdateDataEntity;
        }

        [DataMember]
        public WELVEVIKVoucherEntity VoucherUpdateDataEntity { get; private set; }
    }
}
