/*
 * Defines a commerce entity for a transaction check record, holding event, item, transaction,
 * store, terminal and data area identifiers plus a record id. All properties except IDMember go
 * through the base entity's column store, keyed by name constants that match the [Column]
 * attribute names.
 */
namespace SybeVo.CommerceRuntime
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    using Microsoft.Dynamics.Commerce.Runtime.DataModel;
    using Microsoft.Dynamics.Commerce.Runtime.ComponentModel.DataAnnotations;

    public class SybeVoCheckTransactionEntity : CommerceEntity
    {
        /// <summary>
        /// IdMemberColumn names the same column as the IDMember attribute, but the IDMember
        /// property keeps its value in a backing field instead of the column store.
        /// </summary>
        private const string IdMemberColumn = "IDMember";
        private const string EventIdColumn = "EVENTID";
        private const string ItemIdColumn = "ITEMID";
        private const string TransactionIdColumn = "TRANSACTIONID";
        private const string StoreColumn = "STORE";
        private const string TerminalIdColumn = "TERMINALID";
        private const string DataAreaIdColumn = "DATAAREAID";
        private const string RecIdColumn = "RECID";

        public SybeVoCheckTransactionEntity() : base("SybeVoCheckTransaction")
        {

        }

        [Key]
        [DataMember]
        [Column("IDMember")]
        public long IDMember { get; set; }

        [DataMember]
        [Column("EVENTID")]
        public string EventId
        {
            get
            {
                // The string properties cast the stored object directly, so a non-string value in
                // the column throws InvalidCastException.
                return (string)this[EventIdColumn];
            }
            set
            {
                this[EventIdColumn] = value;
            }
        }

        [DataMember]
        [Column("ITEMID")]
        public string ItemId
        {
            get
            {
                return (string)this[ItemIdColumn];
            }
            set
            {
                this[ItemIdColumn] = value;
            }
        }

        [DataMember]
        [Column("TRANSACTIONID")]
        public string TransactionId
        {
            get
            {
                return (string)this[TransactionIdColumn];
            }
            set
            {
                this[TransactionIdColumn] = value;
            }
        }

        [DataMember]
        [Column("STORE")]
        public string Store
        {
            get
            {
                return (string)this[StoreColumn];
            }
            set
            {
                this[StoreColumn] = value;
            }
        }

        [DataMember]
        [Column("TERMINALID")]
        public string TerminalId
        {
            get
            {
                return (string)this[TerminalIdColumn];
            }
            set
            {
                this[TerminalIdColumn] = value;
            }
        }

        /// <summary>
        /// DataAreaId is a plain string column; null is stored and returned as given.
        /// </summary>
        [DataMember]
        [Column("DATAAREAID")]
        public string DataAreaId
        {
            get
            {
                return (string)this[DataAreaIdColumn];
            }
            set
            {
                this[DataAreaIdColumn] = value;
            }
        }

        [DataMember]
        [Column("RECID")]
        public long Recid
        {
            get
            {
                // Convert.ToInt64 accepts any convertible numeric or string value stored under
                // RECID and returns 0 for null. For example, a stored int 42 reads as 42L, where a
                // direct (long) unbox would throw.
                return Convert.ToInt64(this[RecIdColumn]);
            }
            set
            {
                // The setter stores a boxed long.
                this[RecIdColumn] = value;
            }
        }
    }
}
