/*
 * Commerce entity for the WELVEVIKTransactionRePrint data entity, holding a numeric member key, a
 * transaction ID and a value ID in one row. Its properties go through the base indexer with
 * upper-case column-name constants, and these must match the [Column] attributes. The string
 * setters replace null with an empty string, so those columns never receive a null through these
 * properties.
 */
using System;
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
    /// Represents the welveVikTransactionRePrint entity.
    /// </summary>
    public class WELVEVIKTransactionRePrintEntity : CommerceEntity
    {
        private const string IdMemberColumn = "IDMEMBER";
        private const string TransactionIdColumn = "TRANSACTIONID";
        private const string MyValueIdColumn = "MYVALUEID";

        /// <summary>
        ///     Initializes a new instance of the <see cref="WELVEVIKTransactionRePrintEntity" /> class.
        /// </summary>
        public WELVEVIKTransactionRePrintEntity()
            : base("WELVEVIKTransactionRePrint")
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
            // Convert.ToInt64 maps a stored null to 0, so an unset key reads as 0 rather than
            // throwing.
            get { return Convert.ToInt64(this[IdMemberColumn]); }
            set { this[IdMemberColumn] = value; }
        }

        /// <summary>
        ///     Gets or sets transaction ID.
        /// </summary>
        [DataMember]
        [Column("TRANSACTIONID")]
        public string TransactionId
        {
            get { return (string)this[TransactionIdColumn]; }
            set
            {
                // Null becomes an empty string here; for example, setting TransactionId = null and
                // then reading it returns "", not null.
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
        /// Gets or sets myvalueId.
        /// </summary>
        [DataMember]
        [Column("MYVALUEID")]
        public string MyValue
        {
            // The MyValue property reads and writes the MYVALUEID column; the getter's string cast
            // matches the setter, which only ever stores strings.
            get { return (string)this[MyValueIdColumn]; }
            set
            {
                if (value == null)
                {
                    this[MyValueIdColumn] = "";
                }
                else
                {
                    this[MyValueIdColumn] = value;
                }
            }
        }

        
    }
}
