/*
 * Defines a voucher record as a commerce entity whose fields live in the base class's property
 * bag, keyed by upper-case column names. Each string or decimal property reads and writes that bag
 * through a private constant, and its Column attribute repeats the same name, so rows read from
 * the database fill the same keys that the properties use. Only the ID key is a plain
 * auto-property outside the bag. Instances are carried by the voucher data, post-update and update
 * responses in this document.
 */
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Microsoft.Dynamics.Commerce.Runtime.ComponentModel.DataAnnotations;
using Microsoft.Dynamics.Commerce.Runtime.DataModel;

namespace LanbeNex.CommerceRuntime
{
    public class WELVEVIKVoucherEntity : CommerceEntity
    {
        private const string IdColumn = "ID";

        /// <summary>
        /// Each bag key must equal the Column name on its property. Otherwise a value loaded from a
        /// column and a value read through the property would sit under different keys.
        /// </summary>
        private const string VoucherId = "VOUCHERID";
        private const string TotalAmount = "TOTALAMOUNT";
        private const string WarehouseId = "WAREHOUSEID";
        private const string TransactionId = "TRANSACTIONID";
        private const string ReceiptId = "RECEIPTID";
        private const string CustOwner = "CUSTOWNER";
        private const string ResultInfo = "RESULTINFO";
        private const string Status = "STATUS";

        public WELVEVIKVoucherEntity()
            : base("WELVEVIKVoucher")
        {
        }

        /// <summary>
        /// Key marks ID as the entity's identity; it is kept in an ordinary backing field, not in
        /// the bag.
        /// </summary>
        [Key]
        [DataMember]
        [Column("ID")]
        public long IDMember { get; set; }

        [DataMember]
        [Column("VOUCHERID")]
        public string VoucherIdData
        {
            get
            {
                // The cast to string would throw InvalidCastException if the bag held a value of
                // another type under this key.
                return (string)this[WELVEVIKVoucherEntity.VoucherId];
            }

            set
            {
                this[WELVEVIKVoucherEntity.VoucherId] = value;
            }
        }

        [DataMember]
        [Column("TOTALAMOUNT")]
        public decimal TotalAmountData
        {
            get
            {
                // The unbox must find a boxed decimal. A boxed int or double under this key would
                // throw InvalidCastException even though its value could convert.
                return (decimal)this[WELVEVIKVoucherEntity.TotalAmount];
            }

            set
            {
                if (value == decimal.Zero)
                {
                    this[WELVEVIKVoucherEntity.TotalAmount] = decimal.Zero;
                }
                else
                {
                    this[WELVEVIKVoucherEntity.TotalAmount] = value;
                }
            }
        }

        [DataMember]
        [Column("WAREHOUSEID")]
        public string WarehouseIdData
        {
            get
            {
                return (string)this[WELVEVIKVoucherEntity.WarehouseId];
            }

            set
            {
                this[WELVEVIKVoucherEntity.WarehouseId] = value;
            }
        }

        [DataMember]
        [Column("TRANSACTIONID")]
        public string TransactionIdData
        {
            get
            {
                return (string)this[WELVEVIKVoucherEntity.TransactionId];
            }

            set
            {
                this[WELVEVIKVoucherEntity.TransactionId] = value;
            }
        }

        [DataMember]
        [Column("RECEIPTID")]
        public string ReceiptIdData
        {
            get
            {
                return (string)this[WELVEVIKVoucherEntity.ReceiptId];
            }

            set
            {
                this[WELVEVIKVoucherEntity.ReceiptId] = value;
            }
        }

        [DataMember]
        [Column("CUSTOWNER")]
        public string CustOwnerData
        {
            get
            {
                return (string)this[WELVEVIKVoucherEntity.CustOwner];
            }

            set
            {
                this[WELVEVIKVoucherEntity.CustOwner] = value;
            }
        }

        [DataMember]
        [Column("RESULTINFO")]
        public string ResultInfoData
        {
            get
            {
                return (string)this[WELVEVIKVoucherEntity.ResultInfo];
            }

            set
            {
                this[WELVEVIKVoucherEntity.ResultInfo] = value;
            }
        }

        /// <summary>
        /// The status is free text; this class enforces no set of allowed values.
        /// </summary>
        [DataMember]
        [Column("STATUS")]
        public string StatusData
        {
            get
            {
                return (string)this[WELVEVIKVoucherEntity.Status];
            }

            set
            {
                this[WELVEVIKVoucherEntity.Status] = value;
            }
        }
    }
}
