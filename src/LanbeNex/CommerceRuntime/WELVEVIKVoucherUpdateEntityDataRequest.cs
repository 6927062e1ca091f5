/*
 * Request message holding four strings for a voucher update: voucher id, warehouse id, transaction
 * id and customer owner, each set once in the constructor. Because all four are strings passed by
 * position, argument order at the call site must follow the constructor exactly. CustOwnerData has
 * no counterpart in WELVEVIKVoucherUpdateEntity but matches the CUSTOWNER column of
 * WELVEVIKVoucherEntity.
 */
namespace LanbeNex.CommerceRuntime
{   
    using System.Runtime.Serialization;
    using Microsoft.Dynamics.Commerce.Runtime.Messages;

    [DataContract]
    public sealed class WELVEVIKVoucherUpdateEntityDataRequest : Request
    {
        public WELVEVIKVoucherUpdateEntityDataRequest(string voucherIdData, string warehouseIdData, string transactionIdData, string custOwnerData)
        {
            VoucherIdData = voucherIdData;
            WarehouseIdData = warehouseIdData;
            TransactionIdData = transactionIdData;
            CustOwnerData = custOwnerData;
        }

        [DataMember]
        public string VoucherIdData { get; private set; }

        [DataMember]
        public string WarehouseIdData { get; private set;}

        [DataMember]
        public string TransactionIdData { get; private set;}

        [DataMember]
        public string CustOwnerData { get; private set;}
    }
}
