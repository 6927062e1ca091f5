namespace SybeVo.CommerceRuntime
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    using Microsoft.Dynamics.Commerce.Runtime.DataModel;
    using Microsoft.Dynamics.Commerce.Runtime.ComponentModel.DataAnnotations;

    public class SybeVoHeaderEntity : CommerceEntity
    {
        private const string IdMemberColumn = "IDMEMBER";
        private const string EventIdColumn = "EVENTID";
        private const string EventNameColumn = "EVENTNAME";
        private const string PriceColumn = "Price";
        private const string IsPurchaseProductColumn = "ISPURCHASEPRODUCT";

        public SybeVoHeaderEntity()
            : base("SybeVoDetailProductsView")
        {

        }

        [Key]
        [DataMember]
        [Column("IDMEMBER")]
        public long IDMember { get; set; }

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
        [Column("EVENTNAME")]
        public string EventName
        {
            get
            {
                return (string)this[EventNameColumn];
            }
            set
            {   
                if (value == null)
                {
                    this[EventNameColumn] = "";
                }
                else
                {
                    this[EventNameColumn] = value;
                }
            }
        }

        [DataMember]
        [Column("Price")]
        public decimal Price
        {
            get
            {
                return Convert.ToDecimal(this[PriceColumn]);
            }
            set
            {
                if (value == 0)
                {
                    this[PriceColumn] = "";
                }
                else
                {
                    this[PriceColumn] = value;
                }
            }
        }

        [DataMember]
        [Column("ISPURCHASEPRODUCT")]
        public string IsPurchaseProduct
        {
            get
            {
                return (string)this[IsPurchaseProductColumn];
            }
            set
            {
                if (value == "")
                {
                    this[IsPurchaseProductColumn] = "";
                }
                else
                {
                    this[IsPurchaseProductColumn] = value;
                }
            }
        }

    }
}
