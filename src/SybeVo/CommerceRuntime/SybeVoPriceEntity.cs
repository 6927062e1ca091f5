using Microsoft.Dynamics.Commerce.Runtime.ComponentModel.DataAnnotations;
using Microsoft.Dynamics.Commerce.Runtime.DataModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System;

namespace SybeVo.CommerceRuntime
{
    /// <summary>
    /// Row read by the price lookup from SybeVoDetailProductsView. It also carries ITEMID so the
    /// caller can match a price to its item.
    /// </summary>
    public class SybeVoPriceEntity : CommerceEntity
    {
        private const string IdMemberColumn = "IDMEMBER";
        private const string EventIdColumn = "EVENTID";
        private const string EventNameColumn = "EVENTNAME";
        /// <summary>
        /// The Price and ItemId column names here are mixed case, unlike the upper-case names used
        /// in the other entities.
        /// </summary>
        private const string PriceColumn = "Price";
        private const string ItemIdColumn = "ItemId";

        public SybeVoPriceEntity()
           : base("SybeVoDetailProductsView")  // table name, or if custom entity, then the view name 
        {
        }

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
        [Column(EventNameColumn)]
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
        [Column(PriceColumn)]
        public decimal Price
        {
            // Converts whatever the Price column holds with Convert.ToDecimal.
            get
            {                
                return System.Convert.ToDecimal(this[PriceColumn]);
            }

            // A price of exactly 0 is stored as decimal zero. All other values are stored as
            // given.
            set
            {
                if (value == decimal.Zero)
                {
                    this[PriceColumn] = decimal.Zero;
                }
                else
                {
                        this[PriceColumn] = value;
                }
            }
        }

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
    }
}
