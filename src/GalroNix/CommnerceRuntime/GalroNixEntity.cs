/*
 * Maps a customer row onto the column-keyed storage of CommerceEntity. Each property reads and
 * writes the base indexer under a constant column name, and the Column attributes bind those same
 * names for database reads. No property converts or defaults its value, so each one returns
 * whatever was stored under its column.
 */
using Microsoft.Dynamics.Commerce.Runtime.ComponentModel.DataAnnotations;
using Microsoft.Dynamics.Commerce.Runtime.DataModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;


namespace GalroNix.CommnerceRuntime
{
    /// <summary>
    /// Contact Entity Table
    /// </summary>
    public partial class GalroNixEntity : CommerceEntity
    {
        /// <summary>
        /// Each constant serves as both the Column attribute argument and the indexer key, so
        /// renaming one changes the database binding and the stored key together.
        /// </summary>
        private const string AccountIdColumn = "ACCOUNTNUM";
        private const string BirthdateColumn = "BIRTHDATE";
        private const string RetailGroupColumn = "RETAILGROUP";
        private const string RECVERSIONColumn = "RECVERSION";


        /// <summary>
        /// Get and Set accountId
        /// </summary>
        [DataMember]
        [Column(AccountIdColumn)]
        public string AccountId
        {
            get
            {
                // The cast passes null through but throws InvalidCastException if the column holds
                // a value that is not a string.
                return (string)this[AccountIdColumn];
            }

            set
            {
                this[AccountIdColumn] = value;
            }
        }


        /// <summary>
        /// Get and Set birthdate
        /// </summary>
        [DataMember]
        [Column(BirthdateColumn)]
        public string Birthdate
        {
            get
            {
                return (string)this[BirthdateColumn];
            }

            set
            {
                this[BirthdateColumn] = value;
            }
        }

        /// <summary>
        /// Get and Set retailGroup
        /// </summary>
        [DataMember]
        [Column(RetailGroupColumn)]
        public string RetailGroup
        {
            get
            {
                return (string)this[RetailGroupColumn];
            }

            set
            {
                this[RetailGroupColumn] = value;
            }
        }

        /// <summary>
        /// Get and Set RECVERSION
        /// </summary>
        [DataMember]
        [Column(RECVERSIONColumn)]
        public string RECVERSION
        {
            get
            {
                return (string)this[RECVERSIONColumn];
            }

            set
            {
                this[RECVERSIONColumn] = value;
            }
        }

    }
}
