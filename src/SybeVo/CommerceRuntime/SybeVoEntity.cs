namespace SybeVo.CommerceRuntime
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    using Microsoft.Dynamics.Commerce.Runtime.DataModel;
    using Microsoft.Dynamics.Commerce.Runtime.ComponentModel.DataAnnotations;

    public class SybeVoEntity : CommerceEntity
    {
        private const string IdMemberColumn = "IDMEMBER";
        private const string RecIdMemberColumn = "RECID";
        private const string EventIdColumn = "EVENTID";
        private const string RetailChannelIdColumn = "RETAILCHANNELID";
        private const string ItemIdColumn = "ITEMID";
        private const string InfoCodeColumn = "INFOCODE";

        public SybeVoEntity()
            : base("SybeVoDetailProducts")
        {
        }

        [Key]
        [DataMember]
        [Column("IDMEMBER")]
        public long IDMember
        {
            get
            {
                return (long)this[IdMemberColumn];
            }
            set
            {
                this[IdMemberColumn] = value;
            }
        }


        [DataMember]
        [Column("RECID")]
        public int RecId
        {
            get
            {
                return (int)Convert.ToInt64(this[RecIdMemberColumn]);
            }
            set
            {
                if (value == 0)
                {
                    this[RecIdMemberColumn] = "";
                }
                else
                {
                    this[RecIdMemberColumn] = value;
                }
            }
        }

        [DataMember]
        [Column("EVENTID")]
        public string EventId
        {
            get
            {
                return (string)this[EventIdColumn];
            }
            set
            {
                if (value == null)
                {
                    this[EventIdColumn] = "";
                }
                else
                {
                    this[EventIdColumn] = value;
                }
            }
        }

        [DataMember]
        [Column("RETAILCHANNELID")]
        public string RetailChannelId
        {
            get
            {
                return (string)this[RetailChannelIdColumn];
            }
            set
            {
                
                if (value == null)
                {
                    this[RetailChannelIdColumn] = "";
                }
                else
                {
                    this[RetailChannelIdColumn] = value;
                }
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
                if (value == null)
                {
                    this[ItemIdColumn] = "";
                }
                else
                {
                    this[ItemIdColumn] = value;
                }
            }
        }

        [DataMember]
        [Column("INFOCODE")]
        public int InfoCode
        {
            get
            {
                return Convert.ToInt32(this[InfoCodeColumn]);
            }
            set
            {
                if (value == 0)
                {
                    this[InfoCodeColumn] = "";
                }
                else
                {
                    this[InfoCodeColumn] = value;
                }
            }
        }
    }
}
