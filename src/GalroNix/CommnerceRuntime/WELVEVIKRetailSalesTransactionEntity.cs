using System;
using System.Globalization;
using System.Runtime.Serialization;
using Microsoft.Dynamics.Commerce.Runtime;
using Microsoft.Dynamics.Commerce.Runtime.ComponentModel.DataAnnotations;
using Microsoft.Dynamics.Commerce.Runtime.DataModel;
using Microsoft.Dynamics.Commerce.Runtime.DataServices.Messages;
using Microsoft.Dynamics.Commerce.Runtime.Services.Messages;
using System.ComponentModel.DataAnnotations;

namespace GalroNix.CommnerceRuntime
{
    /// <summary>
    /// Represents the welveVikRetailSalesTransaction entity.
    /// </summary>
    public class WELVEVIKRetailSalesTransactionEntity : CommerceEntity
    {
        /// <summary>
        /// Property-bag keys. Their casing must match the Column attributes, since the indexer
        /// looks up the exact key.
        /// </summary>
        private const string IdMemberColumn = "IDMEMBER";
        private const string TransactionIdColumn = "transactionId";
        private const string LineNumColumn = "lineNum";
        private const string barcodeColumn = "barcode";
        private const string ItemNumberColumn = "itemId";
        private const string ProductNameColumn = "productName";
        private const string TransDateColumn = "transDate";
        private const string TransTimeColumn = "transTime";

        /// <summary>
        ///     Initializes a new instance of the <see cref="WELVEVIKRetailSalesTransactionEntity" /> class.
        /// </summary>
        public WELVEVIKRetailSalesTransactionEntity()
            : base("WELVEVIKRetailSalesTransaction")
        {
        }

        /// <summary>
        ///     Gets or sets internal member ID.
        /// </summary>
        [Key]
        [DataMember]
        [Column("IDMEMBER")]
        public long IDMember
        {
            get { return Convert.ToInt64(this[IdMemberColumn]); }
            set { this[IdMemberColumn] = value; }
        }

        /// <summary>
        ///     Gets or sets transaction ID.
        /// </summary>
        [DataMember]
        [Column("transactionId")]
        public string TransactionId
        {
            get { return (string)this[TransactionIdColumn]; }
            set
            {
                // Null is stored as an empty string, so the getter returns "" rather than null
                // once a value has been set.
                if (value == null)
                {
                    this[TransactionIdColumn] = "";
                }
                else
                {
                    this[TransactionIdColumn] = value; 
                }
                
            }
        }

        /// <summary>
        ///     Gets or sets Line Number.
        /// </summary>
        [DataMember]
        [Column("lineNum")]
        public int LineNum
        {
            get { return Convert.ToInt32(this[LineNumColumn]); }
            set {
                // Zero is stored as 0, so it reads back as 0.
                if (value == 0)
                {
                    this[LineNumColumn] = 0;
                }
                else
                {
                    this[LineNumColumn] = value;
                }
            }
        }

        /// <summary>
        ///   Gets or sets barcode.
        /// </summary>
        [DataMember]
        [Column("barcode")]
        public string barcode
        {
            get { return (string)this[barcodeColumn]; }
            set
            {
                if (value == null)
                {
                    this[barcodeColumn] = "";
                }
                else
                {
                    this[barcodeColumn] = value;
                }
            }
        }

        /// <summary>
        ///     Gets or sets Item Number.
        /// </summary>
        [DataMember]
        [Column("itemId")]
        public string ItemNumber
        {
            get { return (string)this[ItemNumberColumn]; }
            set {
                if (value == null)
                {
                    this[ItemNumberColumn] = "";
                }
                else
                {
                    this[ItemNumberColumn] = value;
                }
            }
        }

        /// <summary>
        ///     Gets or sets Product Name.
        /// </summary>
        [DataMember]
        [Column("productName")]
        public string ProductName
        {
            get { return (string)this[ProductNameColumn]; }
            set {
                if (value == null)
                {
                    this[ProductNameColumn] = "";
                }
                else
                {
                    this[ProductNameColumn] = value;
                }
            }
        }

        /// <summary>
        ///     Gets or sets Transaction date.
        /// </summary>
        [DataMember]
        [Column("transDate")]
        public DateTime TransDate
        {
            // Convert.ToDateTime returns DateTime.MinValue for a null value, so an unset date
            // reads as MinValue.
            get { return Convert.ToDateTime( this[TransDateColumn]); }
            set {
                this[TransDateColumn] = value;
            }
        }

        /// <summary>
        ///     Gets or sets transaction time.
        /// </summary>
        [DataMember]
        [Column("transTime")]
        public string TransTime
        {
            get
            {
                // The stored value is read as minutes since midnight; an unset time reads as 0.
                int trantime = Convert.ToInt32(this[TransTimeColumn]);

                // Example: 605 minutes gives hour 10 and minute 5, formatted "10:05". Counts of
                // 1440 or more wrap past 24 hours into days, which are dropped.
                int hours = TimeSpan.FromMinutes(trantime).Hours;
                int minutes = TimeSpan.FromMinutes(trantime).Minutes;

                return string.Format("{0}:{1:00}", hours, minutes);

            }
            set {
                // Null clears the time. The getter's own "10:05" is stored back as minutes (605).
                if (value == null)
                {
                    this[TransTimeColumn] = null;
                }
                else
                {
                    this[TransTimeColumn] = value.Contains(":") ? (int)TimeSpan.Parse(value, CultureInfo.InvariantCulture).TotalMinutes : value;
                }
            }
        }
    }
}
