namespace LanbeNex.CommerceRuntime
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    using Microsoft.Dynamics.Commerce.Runtime.ComponentModel.DataAnnotations;
    using Microsoft.Dynamics.Commerce.Runtime.DataModel;

    /// <summary>
    /// Extension entity for the Logistics data entity.
    /// </summary>
    public class WELVEVIKInventlocationEntity : CommerceEntity
    {
        /// <summary>
        /// Column names are the keys into the entity's property bag and must match the [Column]
        /// attributes on the properties below.
        /// </summary>
        private const string InventLocationIdColumn = "InventLocationId";
        private const string WELVEVIKIsDefaultSalesTaxGroupColumn = "WELVEVIKIsDefaultSalesTaxGroup";
        private const string WELVEVIKDefaultSalesTaxGroupforCustColumn = "WELVEVIKDefaultSalesTaxGroupforCust";
        private const string WELVEVIKDefaultSalesTaxGroupforVendColumn = "WELVEVIKDefaultSalesTaxGroupforVend";

        /// <summary>
        /// Initializes a new instance of the <see cref="WELVEVIKInventlocationEntity"/> class.
        /// </summary>
        public WELVEVIKInventlocationEntity()
            : base("WELVEVIKInventlocation")
        {
        }

        /// <summary>
        /// Gets or sets the Element id column.
        /// </summary>
        [Key]
        [DataMember]
        [Column("InventLocationId")]
        public string InventLocationId
        {
            get
            {
                return (string)this[InventLocationIdColumn];
            }

            set
            {
                this[InventLocationIdColumn] = value;
            }
        }

        /// <summary>
        /// Stored as an integer flag; zero is written as an empty string rather than 0.
        /// </summary>
        [DataMember]
        [Column("WELVEVIKIsDefaultSalesTaxGroup")]
        public int WELVEVIKIsDefaultSalesTaxGroup
        {
            get
            {
                // Convert.ToInt32 reads an empty string back as a format error, so the flag should
                // be read only after a nonzero value or a database load has set it.
                return Convert.ToInt32(this[WELVEVIKIsDefaultSalesTaxGroupColumn]);
            }

            set
            {
                // Zero clears the column to an empty string instead of storing the number.
                if (value == 0)
                {
                    this[WELVEVIKIsDefaultSalesTaxGroupColumn] = "";
                }
                else
                {
                    this[WELVEVIKIsDefaultSalesTaxGroupColumn] = value;
                }
            }
        }

        /// <summary>
        /// Default sales tax group applied to customers for this warehouse.
        /// </summary>
        [DataMember]
        [Column("WELVEVIKDefaultSalesTaxGroupforCust")]
        public string WELVEVIKDefaultSalesTaxGroupforCust
        {
            get
            {
                return (string)this[WELVEVIKDefaultSalesTaxGroupforCustColumn];
            }

            set
            {
                this[WELVEVIKDefaultSalesTaxGroupforCustColumn] = value;
            }
        }

        /// <summary>
        /// Default sales tax group applied to vendors for this warehouse.
        /// </summary>
        [DataMember]
        [Column("WELVEVIKDefaultSalesTaxGroupforVend")]
        public string WELVEVIKDefaultSalesTaxGroupforVend
        {
            get
            {
                return (string)this[WELVEVIKDefaultSalesTaxGroupforVendColumn];
            }

            set
            {
                this[WELVEVIKDefaultSalesTaxGroupforVendColumn] = value;
            }
        }
    }
}
