/*
 * Response message wrapping one WELVEVIKVoucherEntity, assigned in the constructor; a null entity
 * is stored as given because the constructor does no check.
 */
namespace LanbeNex.CommerceRuntime
{   
    using System.Runtime.Serialization;
    using Microsoft.Dynamics.Commerce.Runtime.Messages;

    [DataContract]
    public sealed class WELVEVIKVoucherEntityDataResponse : Response
    {
        public WELVEVIKVoucherEntityDataResponse(WELVEVIKVoucherEntity voucherDataEntity)
        {
            this.voucherDataEntity = voucherDataEntity;
        }

        [DataMember]
        public WELVEVIKVoucherEntity voucherDataEntity { get; private set; }
    }
}
