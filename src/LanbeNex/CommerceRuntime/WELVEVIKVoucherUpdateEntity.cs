/*
 * Defines a smaller voucher record than WELVEVIKVoucherEntity. Besides the ID key it holds only
 * voucher id, warehouse id, transaction id and result info. As in that class, each string property
 * is stored in the base property bag under a constant equal to its Column name, while IDMember is
 * an ordinary auto-property outside the bag.
 */
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Microsoft.Dynamics.Commerce.Runtime.ComponentModel.DataAnnotations;
using Microsoft.Dynamics.Commerce.Runtime.DataModel;

namespace LanbeNex.CommerceRuntime 
{   
    public class WELVEVIKVoucherUpdateEntity : CommerceEntity
    {
        private const string IdColumn = "ID";

        private const string VoucherId = "VOUCHERID";
        private const string WarehouseId = "WAREHOUSEID";
        private const string TransactionId = "TRANSACTIONID";
        private const string ResultInfo = "RESULTINFO";
        
    	/// <summary>
    	/// WELVEVIKVoucherUpdate is the name passed to the CommerceEntity base.
    	/// </summary>
    	public WELVEVIKVoucherUpdateEntity()
    		: base("WELVEVIKVoucherUpdate")
    	{
    	}

    	[Key]
        [DataMember]
        [Column("ID")]
        public long IDMember
        {
            get;
            set;
        }

        [DataMember]
        [Column("VOUCHERID")]
        public string VoucherIdData
        {
            get
            {
                return (string)this[WELVEVIKVoucherUpdateEntity.VoucherId];
            }

            set
            {
                this[WELVEVIKVoucherUpdateEntity.VoucherId] = value;
            }
        }

        
        [DataMember]
        [Column("WAREHOUSEID")]
        public string WarehouseIdData
        {
            get
            {
                return (string)this[WELVEVIKVoucherUpdateEntity.WarehouseId];
            }

            set
            {
                this[WELVEVIKVoucherUpdateEntity.WarehouseId] = value;
            }
        }
        
        /// <summary>
        /// This property name begins in lower case, unlike its siblings. Because DataMember uses
        /// the member name by default, serialized data and code must both use transactionIdData
        /// exactly.
        /// </summary>
        [DataMember]
        [Column("TRANSACTIONID")]
        public string transactionIdData
        {
            get
            {
                return (string)this[WELVEVIKVoucherUpdateEntity.TransactionId];
            }

            set
            {
                this[WELVEVIKVoucherUpdateEntity.TransactionId] = value;
            }
        }

        [DataMember]
        [Column("RESULTINFO")]
        public string ResultInfoData
        {
            // The cast to string throws InvalidCastException if the bag holds any other type under
            // RESULTINFO.
            get
            {
                return (string)this[WELVEVIKVoucherUpdateEntity.ResultInfo];
            }

            set
            {
                this[WELVEVIKVoucherUpdateEntity.ResultInfo] = value;
            }
        }
    }
}
