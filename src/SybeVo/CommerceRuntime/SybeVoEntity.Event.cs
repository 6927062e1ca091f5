/*
 * Maps a row keyed by a long IDMEMBER onto a commerce entity with an EVENTID text column. IDMember
 * is a plain auto-property, while EventId keeps its value in the entity's indexer bag under the
 * column's name.
 */
using Microsoft.Dynamics.Commerce.Runtime.ComponentModel.DataAnnotations;
using Microsoft.Dynamics.Commerce.Runtime.DataModel;
using System;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace SybeVo.CommerceRuntime
{
    /// <summary>
    /// Row with a long IDMEMBER key and an EVENTID column.
    /// </summary>
    public partial class SybeVoEntity : CommerceEntity 
    {
        private const string IdMemberColumn = "IDMEMBER";
        /// <summary>
        /// This one constant names both the Column attribute and the indexer key, so the two stay
        /// the same.
        /// </summary>
        private const string EventIdColumn = "EVENTID";


        [Key]
        [DataMemberAttribute(), SuppressMessage("Microsoft.Serialization", "CA2327:AnnotateSerializableTypesWithDataContractResolver", Justification = "This attribute will eventually be applied by the perf team. Until then they have instructed partners to suppress.")]
        [Column(IdMemberColumn)]
        public long IDMember
        {
            get;
            set;
        }

        [DataMemberAttribute(), SuppressMessage("Microsoft.Serialization", "CA2327:AnnotateSerializableTypesWithDataContractResolver", Justification = "This attribute will eventually be applied by the perf team. Until then they have instructed partners to suppress.")]
        [Column(EventIdColumn)]
        public string EventId
        {
            get
            {
                // The cast throws InvalidCastException if the bag holds a value under this key
                // that is not a string.
                return (string)this[EventIdColumn];
            }

            set
            {
                // A null becomes an empty string, so after any set the getter returns "" rather
                // than null.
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

    }
}
