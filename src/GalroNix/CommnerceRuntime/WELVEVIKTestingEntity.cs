/*
 * Commerce entity mapped to the WELVEVIKTesting data entity, holding one row with a string key ID,
 * nine further string columns and one integer column. Every property reads and writes through the
 * base class's name-keyed indexer using the column-name constants below. Because of this, each
 * constant must match both its [Column] attribute and the data entity's field name. The string
 * properties return whatever is stored, with no defaults or conversion. The integer property
 * converts the stored value on read, so an unset value comes back as 0.
 */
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
    /// Represents an instance of the WELVEVIKTesting entity.
    /// </summary>
    public class WELVEVIKTestingEntity : CommerceEntity
    {
        /// <summary>
        /// Column-name keys for the indexer; each must equal the matching [Column] attribute text,
        /// since the getters and setters use these constants while the attributes describe the same
        /// columns for mapping.
        /// </summary>
        private const string IDColumn = "ID";
        private const string MyValueClientIdColumn = "MyValueClientId";
        private const string MyValueClientSecretColumn = "MyValueClientSecret";
        private const string MyValueURLGetUserColumn = "MyValueURLGetUser";
        private const string MyValueURLGetUserPointColumn = "MyValueURLGetUserPoint";
        private const string MyValueURLCreateMyValueColumn = "MyValueURLCreateMyValue";
        private const string MyValueURLEarningPointColumn = "MyValueURLEarningPoint";
        private const string MyValueURLRedeemPointColumn = "MyValueURLRedeemPoint";
        private const string MyValueURLRefferalColumn = "MyValueURLRefferal";
        private const string MyValueURLReturnColumn = "MyValueURLReturn";
        private const string AutoCreateCustColumn = "AutoCreateCust";

        /// <summary>
        /// Initializes a new instance of the <see cref="WELVEVIKTestingEntity"/> class.
        /// </summary>
        public WELVEVIKTestingEntity()
            : base(entityName: "WELVEVIKTesting")// Match with name of the Data Entity
        {
        }

        /// <summary>
        /// Gets or sets the Id for WELVEVIKTesting
        /// </summary>
        [Key]
        [Column("ID")]
        [DataMember]
        public string ID
        {
            // A stored null reads back as null; a stored value of any non-string type makes the
            // cast throw InvalidCastException instead of converting.
            get { return (string)this[IDColumn]; }
            // Stored as given, including null or empty; no trimming or validation happens on the
            // way in.
            set { this[IDColumn] = value; }
        }

        [Column("MyValueClientId")]
        [DataMember]
        public string MyValueClientId
        {
            get { return (string)this[MyValueClientIdColumn]; }
            set { this[MyValueClientIdColumn] = value; }
        }

        [Column("MyValueClientSecret")]
        [DataMember]
        public string MyValueClientSecret
        {
            get { return (string)this[MyValueClientSecretColumn]; }
            set { this[MyValueClientSecretColumn] = value; }
        }

        /// <summary>
        /// Each of these string properties follows the same pattern as ID: a straight cast on read
        /// and an unchecked store on write.
        /// </summary>
        [Column("MyValueURLGetUser")]
        [DataMember]
        public string MyValueURLGetUser
        {
            get { return (string)this[MyValueURLGetUserColumn]; }
            set { this[MyValueURLGetUserColumn] = value; }
        }

        [Column("MyValueURLGetUserPoint")]
        [DataMember]
        public string MyValueURLGetUserPoint
        {
            get { return (string)this[MyValueURLGetUserPointColumn]; }
            set { this[MyValueURLGetUserPointColumn] = value; }
        }

        [Column("MyValueURLCreateMyValue")]
        [DataMember]
        public string MyValueURLCreateMyValue
        {
            get { return (string)this[MyValueURLCreateMyValueColumn]; }
            set { this[MyValueURLCreateMyValueColumn] = value; }
        }

        [Column("MyValueURLEarningPoint")]
        [DataMember]
        public string MyValueURLEarningPoint
        {
            get { return (string)this[MyValueURLEarningPointColumn]; }
            set { this[MyValueURLEarningPointColumn] = value; }
        }

        [Column("MyValueURLRedeemPoint")]
        [DataMember]
        public string MyValueURLRedeemPoint
        {
            get { return (string)this[MyValueURLRedeemPointColumn]; }
            set { this[MyValueURLRedeemPointColumn] = value; }
        }

        [Column("MyValueURLRefferal")]
        [DataMember]
        public string MyValueURLRefferal
        {
            get { return (string)this[MyValueURLRefferalColumn]; }
            set { this[MyValueURLRefferalColumn] = value; }
        }

        [Column("MyValueURLReturn")]
        [DataMember]
        public string MyValueURLReturn
        {
            get { return (string)this[MyValueURLReturnColumn]; }
            set { this[MyValueURLReturnColumn] = value; }
        }


        [Column("AutoCreateCust")]
        [DataMember]
        public int AutoCreateCust
        {
            // Convert.ToInt32 turns a stored null into 0 and parses a numeric string, so an unset
            // value reads as 0; a non-numeric string throws FormatException.
            get { return Convert.ToInt32(this[AutoCreateCustColumn]); }
            set
            {
                // Either branch stores the int as given, so any nonzero value, negative included,
                // is kept and reads back unchanged.
                if (value == 0)
                {
                    this[AutoCreateCustColumn] = 0;
                }
                else
                {
                    this[AutoCreateCustColumn] = value;
                }

            }
        }
    }
}
