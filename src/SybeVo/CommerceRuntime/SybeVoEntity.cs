/*
 * Defines the commerce entity for detail product rows, holding a record id, retail channel id,
 * item id and info code in the base entity's column store. The setters normalize their input, so a
 * null channel id or item id is stored as an empty string. The numeric getters convert rather than
 * unbox, so they accept other stored numeric types.
 */
namespace SybeVo.CommerceRuntime
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    using Microsoft.Dynamics.Commerce.Runtime.DataModel;
    using Microsoft.Dynamics.Commerce.Runtime.ComponentModel.DataAnnotations;

    public partial class SybeVoEntity : CommerceEntity
    {
        private const string RecIdMemberColumn = "RECID";
        private const string RetailChannelIdColumn = "RETAILCHANNELID";
        private const string ItemIdColumn = "ITEMID";
        private const string InfoCodeColumn = "INFOCODE";

        public SybeVoEntity()
            : base("SybeVoDetailProducts")
        {
        }

        [DataMember]
        [Column("RECID")]
        public long RecId
        {
            get
            {
                // Convert.ToInt64 turns a null column into 0 and accepts any convertible numeric
                // type.
                return Convert.ToInt64(this[RecIdMemberColumn]);
            }
            set
            {
                // Both branches store a boxed long, so zero and non-zero values are stored the
                // same way.
                if (value == 0)
                {
                    this[RecIdMemberColumn] = 0L;
                }
                else
                {
                    this[RecIdMemberColumn] = value;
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
                
                // A null becomes an empty string, so after a set through this property the getter
                // never returns null.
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
                // Convert.ToInt32 accepts any convertible stored value and gives 0 for null. A
                // stored long outside int range would throw OverflowException.
                return Convert.ToInt32(this[InfoCodeColumn]);
            }
            set
            {
                if (value == 0)
                {
                    this[InfoCodeColumn] = 0;
                }
                else
                {
                    this[InfoCodeColumn] = value;
                }
            }
        }
    }
}
