/*
 * Defines the header entity for the detail products view, exposing a key and a purchase-product
 * flag that is stored as a string.
 */
namespace SybeVo.CommerceRuntime
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    using Microsoft.Dynamics.Commerce.Runtime.DataModel;
    using Microsoft.Dynamics.Commerce.Runtime.ComponentModel.DataAnnotations;

    public partial class SybeVoHeaderEntity : CommerceEntity
    {
        private const string IdMemberColumn = "IDMEMBER";
        private const string IsPurchaseProductColumn = "ISPURCHASEPRODUCT";

        public SybeVoHeaderEntity()
            : base("SybeVoDetailProductsView")
        {

        }

        /// <summary>
        /// IDMember is a key auto-property, held in a backing field rather than in the IDMEMBER
        /// column entry.
        /// </summary>
        [Key]
        [DataMember]
        [Column("IDMEMBER")]
        public long IDMember { get; set; }

        [DataMember]
        [Column("ISPURCHASEPRODUCT")]
        public string IsPurchaseProduct
        {
            get
            {
                return (string)this[IsPurchaseProductColumn];
            }
            set
            {
                // An empty string is stored as empty, and every other value, null included, is
                // stored unchanged.
                if (value == "")
                {
                    this[IsPurchaseProductColumn] = "";
                }
                else
                {
                    this[IsPurchaseProductColumn] = value;
                }
            }
        }

    }
}
