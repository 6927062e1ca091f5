/*
 * Holds the figures of one invoice: quantity, invoice amount, contribution margin and contribution
 * ratio, alongside a string invoice id. The down-payment customer order response carries this
 * type, either as one instance or as a paged result. Each figure is a decimal read through
 * Convert.ToDecimal, so a stored null reads as 0m.
 */
namespace GalroNix.CommnerceRuntime
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    using Microsoft.Dynamics.Commerce.Runtime.ComponentModel.DataAnnotations;
    using Microsoft.Dynamics.Commerce.Runtime.DataModel;
    
    /// <summary>
    /// Invoice figures entity.
    /// </summary>
    public class GalroNixInvoiceEntity : CommerceEntity
    {
        #region Member Variables
        /// <summary>
        /// Column names here are mixed case, unlike GalroNixEntity's, and must match the stored names
        /// exactly.
        /// </summary>
        private const string IdColumn = "ID";
        /// <summary>
        /// InvoiceId is a string column, separate from the long key whose column is ID.
        /// </summary>
        private const string InvoiceIdColumn = "InvoiceId"; 
        private const string QtyColumn = "Qty";
        private const string InvoiceAmountColumn = "InvoiceAmount";
        private const string ContributionMarginColumn = "ContributionMargin";
        private const string ContributionRatioColumn = "ContributionRatio";
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="GalroNixInvoiceEntity" /> class.
        /// </summary>
        public GalroNixInvoiceEntity() : base("GalroNixInvoice")
        {
        }

        /// <summary>
        /// Gets or sets the key.
        /// </summary>
        [DataMember]
        [Key]
        [Column(IdColumn)]
        public long Id
        {
            // The key is an auto-property kept in a backing field, not in the indexer, so it is
            // absent from the indexer's values.
            get; set;
        }
        [DataMember]
        [Column(InvoiceIdColumn)]
        public string InvoiceId
        {
            get
            {
                return (string)base[GalroNixInvoiceEntity.InvoiceIdColumn];
            }
            set
            {
                // Null becomes "", so InvoiceId read after a set through this property is never
                // null.
                if (value == null)
                {
                    base[GalroNixInvoiceEntity.InvoiceIdColumn] = "";
                }
                else
                {
                    base[GalroNixInvoiceEntity.InvoiceIdColumn] = value;
                }
            }
        }
        [DataMember]
        [Column(QtyColumn)]
        public decimal Qty
        {
            get
            {
                // Convert.ToDecimal turns a stored null into 0m and widens a stored int, so an int
                // 3 reads 3m. A stored string must parse as a number, or FormatException is
                // thrown.
                return Convert.ToDecimal(base[GalroNixInvoiceEntity.QtyColumn]);
            }
            set
            {
                // A zero of any scale is replaced by 0m, so 0.00m is stored and later printed as
                // "0". A non-zero value keeps its scale, so 1.50m still prints "1.50".
                if (value == 0)
                {
                    base[GalroNixInvoiceEntity.QtyColumn] = 0m;
                }
                else
                {
                    base[GalroNixInvoiceEntity.QtyColumn] = value;
                }
            }
        }
        [DataMember]
        [Column(InvoiceAmountColumn)]
        public decimal InvoiceAmount
        {
            get
            {
                // InvoiceAmount uses the same decimal read and the same zero replacement as Qty.
                return Convert.ToDecimal(base[GalroNixInvoiceEntity.InvoiceAmountColumn]);
            }
            set
            {
                if (value == 0)
                {
                    base[GalroNixInvoiceEntity.InvoiceAmountColumn] = 0m;
                }
                else
                {
                    base[GalroNixInvoiceEntity.InvoiceAmountColumn] = value;
                }
            }
        }
        [DataMember]
        [Column(ContributionMarginColumn)]
        public decimal ContributionMargin
        {
            get
            {
                // ContributionMargin follows the Qty rules as well. Nothing in this class derives
                // it from InvoiceAmount or Qty, so callers set it themselves.
                return Convert.ToDecimal(base[GalroNixInvoiceEntity.ContributionMarginColumn]);
            }
            set
            {
                if (value == 0)
                {
                    base[GalroNixInvoiceEntity.ContributionMarginColumn] = 0m;
                }
                else
                {
                    base[GalroNixInvoiceEntity.ContributionMarginColumn] = value;
                }
            }
        }
        [DataMember]
        [Column(ContributionRatioColumn)]
        public decimal ContributionRatio
        {
            get
            {
                // ContributionRatio is stored as set. Nothing here computes it from
                // ContributionMargin or InvoiceAmount, and nothing guards its range.
                return Convert.ToDecimal(base[GalroNixInvoiceEntity.ContributionRatioColumn]);
            }
            set
            {
                if (value == 0)
                {
                    base[GalroNixInvoiceEntity.ContributionRatioColumn] = 0m;
                }
                else
                {
                    base[GalroNixInvoiceEntity.ContributionRatioColumn] = value;
                }
            }
        }
    }
}
