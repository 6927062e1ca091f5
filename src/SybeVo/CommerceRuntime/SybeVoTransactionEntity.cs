using Microsoft.Dynamics.Commerce.Runtime.ComponentModel.DataAnnotations;
using Microsoft.Dynamics.Commerce.Runtime.DataModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace SybeVo.CommerceRuntime
{
    /// <summary>
    /// Registration row mapped to the SybeVoTransaction table. Its setters store null as given,
    /// without changing it to an empty string.
    /// </summary>
    public class SybeVoTransactionEntity : CommerceEntity
    {
        /// <summary>
        /// The IDMember column name is written in mixed case here, while other entities use
        /// IDMEMBER.
        /// </summary>
        private const string IdMemberColumn = "IDMember";
        private const string EventIdColumn = "EVENTID";
        private const string CustNameColumn = "CUSTNAME";
        private const string CustPhoneColumn = "CUSTPHONE";
        private const string CustEmailColumn = "CUSTEMAIL";
        private const string ItemIdColumn = "ITEMID";


        public SybeVoTransactionEntity()
           : base("SybeVoTransaction")  // table name, or if custom entity, then the view name 
        {
        }

        /// <summary>
        /// IDMember is a long key held outside the column dictionary.
        /// </summary>
        [Key]
        [DataMember]
        [Column(IdMemberColumn)]
        public long IDMember
        {
            get;
            set;
        }

        [DataMember]
        [Column(EventIdColumn)]
        public string EventId
        {
            get
            {
                return (string)this[EventIdColumn];
            }

            set
            {
                this[EventIdColumn] = value;

            }
        }

        /// <summary>
        /// Get and Set CustName
        /// </summary>
        [DataMember]
        [Column(CustNameColumn)]
        public string CustName
        {
            get
            {
                return (string)this[CustNameColumn];
            }

            set
            {
                this[CustNameColumn] = value;
            }
        }

        /// <summary>
        /// Get and Set CustPhone
        /// </summary>
        [DataMember]
        [Column(CustPhoneColumn)]
        public string CustPhone
        {
            get
            {
                return (string)this[CustPhoneColumn];
            }

            set
            {
                this[CustPhoneColumn] = value;
            }
        }

        /// <summary>
        /// Get and Set CustEmail
        /// </summary>
        [DataMember]
        [Column(CustEmailColumn)]
        public string CustEmail
        {
            get
            {
                return (string)this[CustEmailColumn];
            }

            set
            {
                this[CustEmailColumn] = value;
            }
        }

        /// <summary>
        /// Get and Set ItemId
        /// </summary>
        [DataMember]
        [Column(ItemIdColumn)]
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


    }
}
