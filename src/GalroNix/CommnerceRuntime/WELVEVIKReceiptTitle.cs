using System;
using System.Runtime.Serialization;
using Microsoft.Dynamics.Commerce.Runtime;
using Microsoft.Dynamics.Commerce.Runtime.Data;
using Microsoft.Dynamics.Commerce.Runtime.DataModel;
using Microsoft.Dynamics.Commerce.Runtime.DataServices.Messages;
using Microsoft.Dynamics.Commerce.Runtime.Services.Messages;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace GalroNix.CommnerceRuntime
{
    /// <summary>
    /// Represents an instance of the WELVEVIKReceiptTitle entity.
    /// </summary>
    public class WELVEVIKReceiptTitle : CommerceEntity
    {
        /// <summary>
        /// Column names used as keys into the entity's property bag. They must match the Column
        /// attributes below, or reads and writes hit different keys.
        /// </summary>
        private const string TransactionIdColumn = "TransactionId";
        private const string IsPrintColumn = "IsPrint";

        /// <summary>
        /// Initializes a new instance of the <see cref="WELVEVIKReceiptTitle"/> class.
        /// </summary>
        public WELVEVIKReceiptTitle()
            : base(entityName: "WELVEVIKReceiptTitle")// Match with name of the Data Entity
        {
        }

        /// <summary>
        /// Gets or sets the transaction ID.
        /// </summary>
        [Key]
        [Column("TransactionId")]
        [DataMember]
        public string transactionid
        {
            get { return (string)this[TransactionIdColumn]; }
            set { this[TransactionIdColumn] = value; }
        }

        /// <summary>
        /// Gets or sets the print flag.
        /// </summary>
        [Column("IsPrint")]
        [DataMember]
        public int isprint
        {
            get { return Convert.ToInt32(this[IsPrintColumn]); }
            set
            {
                // A zero print flag is stored as 0, so it reads back as 0.
                if (value == 0)
                {
                    this[IsPrintColumn] = 0;
                } else
                {
                    this[IsPrintColumn] = value;
                }
                    
            }
        }
    }
}
