/*
 * Holds one loyalty member record together with the outcome of a points call in a single entity.
 * The earning, return, populate-data, search and get-customer responses each carry one instance,
 * and the get-loyalty-members response carries a paged result of them. Apart from the key, every
 * property reads and writes the CommerceEntity indexer under a column constant, so the data layer
 * matches on the constant's string, not on the property name. Most string setters turn null into
 * an empty string, and the int getters turn a stored null into 0. Outlet, Client and Sign keep
 * null as given.
 */
namespace GalroNix.CommnerceRuntime
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    using Microsoft.Dynamics.Commerce.Runtime.ComponentModel.DataAnnotations;
    using Microsoft.Dynamics.Commerce.Runtime.DataModel;
    
    /// <summary>
    /// Loyalty member entity.
    /// </summary>
    public partial class GalroNixEntity : CommerceEntity
    {
        #region Member Variables
        /// <summary>
        /// These strings are the indexer keys. Several differ from their property names: MyValue
        /// uses MYVALUEID, Refference uses REFERENCENO, TransId uses TRANSACTIONID, Outlet uses
        /// OUTLETID and Result uses RESPONSE. Any lookup by column must use these strings, not the
        /// property names.
        /// </summary>
        private const string IdMemberColumn = "IDMEMBER";
        private const string IdColumn = "ID";
        private const string MyValueIdColumn = "MYVALUEID";
        private const string ValueIdColumn = "VALUEID";
        private const string AccountNumColumn = "ACCOUNTNUM";
        private const string NameColumn = "NAME";
        private const string EmailColumn = "EMAIL";
        private const string PhoneColumn = "PHONE";
        private const string AddressColumn = "ADDRESS";
        private const string ReferenceNoColumn = "REFERENCENO";
        private const string TransIdColumn = "TRANSACTIONID";
        private const string OutletIdColumn = "OUTLETID";
        private const string PointColumn = "POINT";
        private const string AmountColumn = "AMOUNT";
        private const string ResponseColumn = "RESPONSE";
        private const string ErrorColumn = "ERROR";
        private const string ClientColumn = "CLIENT";
        private const string SignColumn = "SIGN";
        private const string ErrorOfflineColumn = "ERROROFFLINE";
        /// <summary>
        /// Unlike the other column names here, this one is mixed case. The setup contract keys its
        /// own AutoCreateCust with the same string.
        /// </summary>
        private const string AutoCreateCustColumn = "AutoCreateCust";
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="GalroNixEntity" /> class.
        /// </summary>
        public GalroNixEntity() : base("GalroNix")
        {
        }

        /// <summary>
        /// Gets or sets the member key.
        /// </summary>
        [DataMember]
        [Key]
        [Column(IdMemberColumn)]
        public long IDMember { get; set; }

        /// <summary>
        /// Id is an ordinary column stored under ID through the indexer. It is separate from the
        /// key IDMember, which is an auto-property held in its own backing field and so never
        /// appears among the indexer's values.
        /// </summary>
        [DataMember]
        [Column(IdColumn)]
        public string Id
        {
            get
            {
                // The cast throws InvalidCastException if the indexer holds a non-string value
                // under this key. A stored null passes through as null, although this property's
                // setter never stores one.
                return (string)base[GalroNixEntity.IdColumn];
            }
            set
            {
                // Null is stored as an empty string, so setting Id to null and then reading it
                // returns "" rather than null.
                if (value == null)
                {
                    base[GalroNixEntity.IdColumn] = "";
                }
                else
                {
                    base[GalroNixEntity.IdColumn] = value;
                }
            }
        }

        /// <summary>
        /// MyValue maps to MYVALUEID, not to VALUEID. The ValueId property below uses VALUEID, so
        /// the two are separate columns.
        /// </summary>
        [DataMember]
        [Column(MyValueIdColumn)]
        public string MyValue
        {
            get
            {
                return (string)base[GalroNixEntity.MyValueIdColumn];
            }
            set
            {
                if (value == null)
                {
                    base[GalroNixEntity.MyValueIdColumn] = "";
                }
                else
                {
                    base[GalroNixEntity.MyValueIdColumn] = value;
                }
            }
        }

        /// <summary>
        /// ValueId follows the same null-to-empty rule as Id. Its column name differs from
        /// MyValue's only by the MY prefix.
        /// </summary>
        [DataMember]
        [Column(ValueIdColumn)]
        public string ValueId
        {
            get
            {
                return (string)base[GalroNixEntity.ValueIdColumn];
            }
            set
            {
                if (value == null)
                {
                    base[GalroNixEntity.ValueIdColumn] = "";
                }
                else
                {
                    base[GalroNixEntity.ValueIdColumn] = value;
                }
            }
        }

        /// <summary>
        /// AccountNum stores an empty string in place of null, so a blank account number and an
        /// unset one read back the same.
        /// </summary>
        [DataMember]
        [Column(AccountNumColumn)]
        public string AccountNum
        {
            get
            {
                return (string)base[GalroNixEntity.AccountNumColumn];
            }
            set
            {
                if (value == null)
                {
                    base[GalroNixEntity.AccountNumColumn] = "";
                }
                else
                {
                    base[GalroNixEntity.AccountNumColumn] = value;
                }
            }
        }
        /// <summary>
        /// Name, Email, Phone and Address all replace null with "" in the same way, so after a set
        /// none of them returns null.
        /// </summary>
        [DataMember]
        [Column(NameColumn)]
        public string Name
        {
            get
            {
                return (string)base[GalroNixEntity.NameColumn];
            }
            set
            {
                if (value == null)
                {
                    base[GalroNixEntity.NameColumn] = "";
                }
                else
                {
                    base[GalroNixEntity.NameColumn] = value;
                }
            }
        }
        [DataMember]
        [Column(EmailColumn)]
        public string Email
        {
            get
            {
                return (string)base[GalroNixEntity.EmailColumn];
            }
            set
            {
                if (value == null)
                {
                    base[GalroNixEntity.EmailColumn] = "";
                }
                else
                {
                    base[GalroNixEntity.EmailColumn] = value;
                }
            }
        }
        [DataMember]
        [Column(PhoneColumn)]
        public string Phone
        {
            get
            {
                return (string)base[GalroNixEntity.PhoneColumn];
            }
            set
            {
                if (value == null)
                {
                    base[GalroNixEntity.PhoneColumn] = "";
                }
                else
                {
                    base[GalroNixEntity.PhoneColumn] = value;
                }
            }
        }
        [DataMember]
        [Column(AddressColumn)]
        public string Address
        {
            get
            {
                return (string)base[GalroNixEntity.AddressColumn];
            }
            set
            {
                if (value == null)
                {
                    base[GalroNixEntity.AddressColumn] = "";
                }
                else
                {
                    base[GalroNixEntity.AddressColumn] = value;
                }
            }
        }
        /// <summary>
        /// The property keeps the spelling Refference while its column is REFERENCENO. DataMember
        /// without a Name uses the member name, so serialized output also carries Refference.
        /// </summary>
        [DataMember]
        [Column(ReferenceNoColumn)]
        public string Refference
        {
            get
            {
                return (string)base[GalroNixEntity.ReferenceNoColumn];
            }
            set
            {
                if (value == null)
                {
                    base[GalroNixEntity.ReferenceNoColumn] = "";
                }
                else
                {
                    base[GalroNixEntity.ReferenceNoColumn] = value;
                }
            }
        }
        /// <summary>
        /// This TransId is stored under TRANSACTIONID, whereas the setup contract stores its
        /// TransId under the key TransId.
        /// </summary>
        [DataMember]
        [Column(TransIdColumn)]
        public string TransId
        {
            get
            {
                return (string)base[GalroNixEntity.TransIdColumn];
            }
            set
            {
                if (value == null)
                {
                    base[GalroNixEntity.TransIdColumn] = "";
                }
                else
                {
                    base[GalroNixEntity.TransIdColumn] = value;
                }
            }
        }
        [DataMember]
        [Column(OutletIdColumn)]
        public string Outlet
        {
            get
            {
                return (string)base[GalroNixEntity.OutletIdColumn];
            }
            set
            {

                // Unlike most string setters here, null is stored as given, so the getter then
                // returns null rather than "".
                base[GalroNixEntity.OutletIdColumn] = value;
            }
        }
        [DataMember]
        [Column(PointColumn)]
        public int Point
        {
            get
            {
                // Convert.ToInt32 reads a stored null as 0. It rounds a stored fractional number
                // to the nearest even integer at a half, so 12.5 reads 12 and 13.5 reads 14. A
                // stored string must parse as a whole number: "150" reads 150, while "150.5"
                // throws FormatException.
                return Convert.ToInt32(base[GalroNixEntity.PointColumn]);
            }
            set
            {
                // Both branches store the given int, so zero and non-zero values land in the
                // indexer the same way.
                if (value == 0)
                {
                    base[GalroNixEntity.PointColumn] = 0;
                }
                else
                {
                    base[GalroNixEntity.PointColumn] = value;
                }
            }
        }
        [DataMember]
        [Column(AmountColumn)]
        public int Amount
        {
            get
            {
                // Amount is an int here, while the earning, populate-data and return requests
                // carry the amount as a string. The caller must therefore convert it, and a
                // fractional amount such as 10.5 cannot be held.
                return Convert.ToInt32(base[GalroNixEntity.AmountColumn]); 
            }
            set
            {
                if (value == 0)
                {
                    base[GalroNixEntity.AmountColumn] = 0;
                }
                else
                {
                    base[GalroNixEntity.AmountColumn] = value;
                }
            }
        }
        [DataMember]
        [Column(ResponseColumn)]
        public string Result
        {
            // Result reads the RESPONSE column. It shares the null-to-empty rule with Error and
            // ErrorOffline.
            get
            {
                return (string)base[GalroNixEntity.ResponseColumn];
            }
            set
            {
                if (value == null)
                {
                    base[GalroNixEntity.ResponseColumn] = "";
                }
                else
                {
                    base[GalroNixEntity.ResponseColumn] = value;
                }
            }
        }
        [DataMember]
        [Column(ErrorColumn)]
        public string Error
        {
            get
            {
                return (string)base[GalroNixEntity.ErrorColumn];
            }
            set
            {
                if (value == null)
                {
                    base[GalroNixEntity.ErrorColumn] = "";
                }
                else
                {
                    base[GalroNixEntity.ErrorColumn] = value;
                }
            }
        }
        [DataMember]
        [Column(ClientColumn)]
        public string Client
        {
            get
            {
                return (string)base[GalroNixEntity.ClientColumn];
            }
            set
            {
                // As with Outlet and Sign, null is kept, so Client can read back as null.
                base[GalroNixEntity.ClientColumn] = value;
            }
        }
        [DataMember]
        [Column(SignColumn)]
        public string Sign
        {
            get
            {
                return (string)base[GalroNixEntity.SignColumn];
            }
            set
            {

                // Null is stored as given here too, so a cleared Sign reads back as null rather
                // than "".
                base[GalroNixEntity.SignColumn] = value;
            }
        }

        [DataMember]
        [Column(ErrorOfflineColumn)]
        public string ErrorOffline
        {
            get
            {
                return (string)base[GalroNixEntity.ErrorOfflineColumn];
            }
            set
            {
                if (value == null)
                {
                    base[GalroNixEntity.ErrorOfflineColumn] = "";
                }
                else
                {
                    base[GalroNixEntity.ErrorOfflineColumn] = value;
                }
            }
        }
        [DataMember]
        [Column(AutoCreateCustColumn)]
        public int AutoCreateCust
        {
            get
            {
                // This is read through Convert.ToInt32 like Point, so a stored null reads as 0 and
                // a stored "1" reads 1.
                return Convert.ToInt32(base[GalroNixEntity.AutoCreateCustColumn]);
            }
            set
            {
                if (value == 0)
                {
                    base[GalroNixEntity.AutoCreateCustColumn] = 0;
                }
                else
                {
                    base[GalroNixEntity.AutoCreateCustColumn] = value;
                }
            }
        }
    }
}
