using System;
using System.Runtime.Serialization;
using Microsoft.Dynamics.Commerce.Runtime.ComponentModel.DataAnnotations;
using Microsoft.Dynamics.Commerce.Runtime.DataModel;
using System.ComponentModel.DataAnnotations;

namespace LanbeNex.CommerceRuntime
{
    /// <summary>
    /// Represents the welveVikCommerceSetup entity.
    /// </summary>
    public class WELVEVIKCommerceSetupEntity : CommerceEntity
    {
        /// <summary>
        /// Property-bag keys for the setup columns. Each must match its Column attribute.
        /// </summary>
        private const string IDColumn = "ID";
        private const string BKPColumn = "BKP";
        private const string DTPColumn = "DTP";
        private const string FTZColumn = "FTZ";
        private const string ItemCommentColumn = "ItemComment";
        private const string PaymentMethodColumn = "PaymentMethod";
        private const string ExcRateColumn = "ExcRate";
        private const string DPPOtherColumn = "DPPOther";

        /// <summary>
        ///     Initializes a new instance of the <see cref="WELVEVIKCommerceSetupEntity" /> class.
        /// </summary>
        public WELVEVIKCommerceSetupEntity()
            : base("WELVEVIKCommerceSetup")
        {
        }

        /// <summary>
        ///     Gets or sets the ID.
        /// </summary>
        [Key]
        [DataMember]
        [Column("ID")]
        public string ID
        {
            get { return (string)this[IDColumn]; }
            set { this[IDColumn] = value; }
        }

        /// <summary>
        ///     Gets or sets BKP.
        /// </summary>
        [DataMember]
        [Column("BKP")]
        public string BKP
        {
            get { return (string)this[BKPColumn]; }
            set { this[BKPColumn] = value; }
        }

        /// <summary>
        ///     Gets or sets DTP.
        /// </summary>
        [DataMember]
        [Column("DTP")]
        public string DTP
        {
            get { return (string)this[DTPColumn]; }
            set { this[DTPColumn] = value; }
        }

        /// <summary>
        ///     Gets or sets FTZ.
        /// </summary>
        [DataMember]
        [Column("FTZ")]
        public string FTZ
        {
            get { return (string)this[FTZColumn]; }
            set { this[FTZColumn] = value; }
        }

        /// <summary>
        ///     Gets or sets item comment.
        /// </summary>
        [DataMember]
        [Column("ItemComment")]
        public string ItemComment
        {
            get { return (string)this[ItemCommentColumn]; }
            set { this[ItemCommentColumn] = value; }
        }

        /// <summary>
        ///     Gets or sets payment method.
        /// </summary>
        [DataMember]
        [Column("PaymentMethod")]
        public string PaymentMethod
        {
            get { return (string)this[PaymentMethodColumn]; }
            set { this[PaymentMethodColumn] = value; }
        }

        /// <summary>
        ///     Gets or sets exchange rate.
        /// </summary>
        [DataMember]
        [Column("ExcRate")]
        public string ExcRate
        {
            // The exchange rate is kept as a string, so callers parse it themselves.
            get { return (string)this[ExcRateColumn]; }
            set { this[ExcRateColumn] = value; }
        }

        /// <summary>
        ///     Gets or sets DPP other.
        /// </summary>
        [DataMember]
        [Column("DPPOther")]
        public decimal DPPOther
        {
            get { return Convert.ToDecimal(this[DPPOtherColumn]); }
            set
            {
                // Zero is stored as decimal zero, so it reads back as 0.
                if (value == decimal.Zero)
                {
                    this[DPPOtherColumn] = decimal.Zero;
                }
                else
                {
                    this[DPPOtherColumn] = value;
                }
            }
        }
    }
}
