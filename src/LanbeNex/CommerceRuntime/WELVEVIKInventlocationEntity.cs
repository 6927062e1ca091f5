/*
 * Defines a property-bag entity named "WELVEVIKInventlocation" keyed by InventLocationId, with an
 * integer flag and two string fields. Every property reads and writes the base CommerceEntity
 * indexer under a column-name constant and is marked for data-contract serialization.
 */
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
        /// These constants repeat the names in the Column attributes, so renaming one side without
        /// the other makes a property use a different key from the one its attribute names.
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
                // A direct cast: a stored value that is not a string throws InvalidCastException,
                // while a null value passes through as null.
                return (string)this[InventLocationIdColumn];
            }

            set
            {
                this[InventLocationIdColumn] = value;
            }
        }

        /// <summary>
        /// Stored as an integer flag.
        /// </summary>
        [DataMember]
        [Column("WELVEVIKIsDefaultSalesTaxGroup")]
        public int WELVEVIKIsDefaultSalesTaxGroup
        {
            get
            {
                // Convert.ToInt32 reads an unset flag as 0.
                return Convert.ToInt32(this[WELVEVIKIsDefaultSalesTaxGroupColumn]);
            }

            set
            {
                // Zero is stored as the number 0.
                if (value == 0)
                {
                    this[WELVEVIKIsDefaultSalesTaxGroupColumn] = 0;
                }
                else
                {
                    // Nonzero values are stored unchanged, so 1 stays 1 and -1 stays -1, and the
                    // getter returns exactly what was set.
                    this[WELVEVIKIsDefaultSalesTaxGroupColumn] = value;
                }
            }
        }

        /// <summary>
        /// Stored as a plain string under its column key with no validation on set, the same as the
        /// vendor field below.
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
