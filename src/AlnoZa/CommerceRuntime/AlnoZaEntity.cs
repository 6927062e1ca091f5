/*
 * Defines the AlnoZa commerce entity that carries one order's data between the AlnoZa handler and
 * its callers. Every data property except IDMember reads and writes the base entity's column store
 * through a column-name constant, so the constants and the [Column] names must agree.
 */
namespace AlnoZa.CommerceRuntime
{
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    using Microsoft.Dynamics.Commerce.Runtime.DataModel;
    using Microsoft.Dynamics.Commerce.Runtime.ComponentModel.DataAnnotations;

    public class AlnoZaEntity : CommerceEntity
    {
        private const string IdColumn = "ID";
        private const string OrderNumColumn = "ORDERNUM";
        private const string NameColumn = "NAME";
        private const string ItemColumn = "ITEM";
        private const string PriceColumn = "PRICE";
        private const string CommentColumn = "COMMNET";
        private const string SalesIdColumn = "SALESID";
        private const string StatusColumn = "STATUS";
        private const string ErrorColumn = "ERROR";

        /// <summary>
        /// The name passed to the base constructor is the entity name given to CommerceEntity.
        /// </summary>
        public AlnoZaEntity() : base("AlnoZa")
        {

        }

        /// <summary>
        /// IDMember is a plain auto-property marked as the key. Its value lives in a backing field,
        /// not in the column store that the other properties use.
        /// </summary>
        [Key]
        [DataMember]
        [Column("ID")]
        public long IDMember { get; set; }

        [DataMember]
        [Column("ORDERNUM")]
        public string OrderNum
        {
            get
            {
                // The cast returns the string stored for the column; a stored value of another
                // type would throw InvalidCastException.
                return (string)this[OrderNumColumn];
            }
            set
            {
                this[OrderNumColumn] = value;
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

        [DataMember]
        [Column("ITEM")]
        public string Item
        {
            get
            {
                return (string)this[ItemColumn];
            }
            set
            {
                this[ItemColumn] = value;
            }
        }

        [DataMember]
        [Column("PRICE")]
        public decimal Price
        {
            get
            {
                // Unboxing needs a boxed decimal under PRICE. The decimal-typed setter guarantees
                // this whenever the value was written through this property.
                return (decimal)this[PriceColumn];
            }
            set
            {
                this[PriceColumn] = value;
            }
        }

        [DataMember]
        [Column("COMMNET")]
        public string Comment
        {
            get
            {
                return (string)this[CommentColumn];
            }
            set
            {
                this[CommentColumn] = value;
            }
        }
        [DataMember]
        [Column("SALESID")]
        public string SalesId
        {
            get
            {
                return (string)this[SalesIdColumn];
            }
            set
            {
                this[SalesIdColumn] = value;
            }
        }
        [DataMember]
        [Column("STATUS")]
        public string Status
        {
            get
            {
                return (string)this[StatusColumn];
            }
            set
            {
                // Status and Error are plain strings. The handler uses Error for both error codes
                // and copied status text.
                this[StatusColumn] = value;
            }
        }
        [DataMember]
        [Column("ERROR")]
        public string Error
        {
            get
            {
                return (string)this[ErrorColumn];
            }
            set
            {
                this[ErrorColumn] = value;
            }
        }
    }
}
