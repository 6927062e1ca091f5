/*
 * Defines a property-bag entity named "WELVEVIKPaymentEDCCRT", keyed by a long RECID, with string
 * tender type, card type and name columns. Each property reads and writes the base CommerceEntity
 * indexer under an upper-case column constant that matches its Column attribute.
 */
namespace LanbeNex.CommerceRuntime
{
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    using Microsoft.Dynamics.Commerce.Runtime.ComponentModel.DataAnnotations;
    using Microsoft.Dynamics.Commerce.Runtime.DataModel;

    /// <summary>
    /// Entity for the card types of a tender type.
    /// </summary>
    public class WELVEVIKPaymentEDCCRTEntity : CommerceEntity
    {
        /// <summary>
        /// Identifier of extension entity.
        /// </summary>
        private const string IdColumn = "RECID";
        /// <summary>
        /// These names match the Column attributes and the columns selected by the card-type query
        /// in the service.
        /// </summary>
        private const string TenderTypeIdColumn = "TENDERTYPEID";
        private const string CardTypeIdColumn = "CARDTYPEID";
        private const string NameColumn = "NAME";

        /// <summary>
        /// Initializes a new instance of the <see cref="WELVEVIKPaymentEDCCRTEntity"/> class.
        /// </summary>
        public WELVEVIKPaymentEDCCRTEntity()
            : base("WELVEVIKPaymentEDCCRT")
        {
        }

        /// <summary>
        /// Gets or sets the record id.
        /// </summary>
        [Key]
        [DataMember]
        [Column("RECID")]
        public long RECID
        {
            get
            {
                // The cast unboxes, so a value boxed as another numeric type, such as int, throws
                // InvalidCastException, and a null value throws NullReferenceException.
                return (long)this[IdColumn];
            }

            set
            {
                this[IdColumn] = value;
            }
        }

        [DataMember]
        [Column("TENDERTYPEID")]
        public string TenderTypeId
        {
            get
            {
                // A direct cast: a null value comes back as null, and a value of any other type
                // throws InvalidCastException.
                return (string)this[TenderTypeIdColumn];
            }

            set
            {
                this[TenderTypeIdColumn] = value;
            }
        }

        [DataMember]
        [Column("CARDTYPEID")]
        public string CardTypeId
        {
            get
            {
                return (string)this[CardTypeIdColumn];
            }

            set
            {
                this[CardTypeIdColumn] = value;
            }
        }

        [DataMember]
        [Column("NAME")]
        public string Name
        {
            get
            {
                return (string)this[NameColumn];
            }

            set
            {
                this[NameColumn] = value;
            }
        }
    }
}
