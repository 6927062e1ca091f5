/*
 * Response message holding one voucher id, which is set in the constructor and cannot be changed
 * from outside the class.
 */
namespace LanbeNex.CommerceRuntime
{   
    using System.Runtime.Serialization;
    using Microsoft.Dynamics.Commerce.Runtime.Messages;

    [DataContract]
    public sealed class WELVEVIKVoucherCancelDataResponse : Response
    {
        public WELVEVIKVoucherCancelDataResponse(string voucherId)
        {
            this.voucherId = voucherId;
        }

        /// <summary>
        /// DataMember includes the id in the serialized response under its lower-case name.
        /// </summary>
        [DataMember]
        public string voucherId { get; private set; }
    }
}
