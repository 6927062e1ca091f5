/*
 * Maps an event header row onto the column-keyed storage of CommerceEntity;
 * SybeVoService.getEventId reads its results into this type from the detail products view. The
 * string setters replace null with an empty string, so these columns hold "" rather than null when
 * set through the properties. isPurchase keeps null, and Price is read back through
 * Convert.ToDecimal. Each getter reads the base indexer under its column name, and only Price and
 * isPurchase convert the stored value.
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
    /// class for header
    /// </summary>
    public partial class SybeVoHeaderEntity : CommerceEntity
    {
        /// <summary>
        /// These names serve as both indexer keys and Column attribute arguments. The getEventId
        /// queries select EVENTID, EVENTNAME, PRICE and ISPURCHASEPRODUCT, so KREEVENTTYPE and
        /// KREEVENTASSETID are outside that select list.
        /// </summary>
        private const string EventIdColumn = "EVENTID";
        private const string EventNameColumn = "EVENTNAME";
        private const string PriceColumn = "PRICE";
        private const string isPurchaseColumn = "ISPURCHASEPRODUCT";
        private const string TypeColumn = "KREEVENTTYPE";
        private const string AssetIdColumn = "KREEVENTASSETID";

        [DataMemberAttribute(), SuppressMessage("Microsoft.Serialization", "CA2327:AnnotateSerializableTypesWithDataContractResolver", Justification = "This attribute will eventually be applied by the perf team. Until then they have instructed partners to suppress.")]
        [Column(EventIdColumn)]
        public string EventId
        {
            get
            {
                // The cast returns null when the column holds null and throws InvalidCastException
                // for any value that is not a string.
                return (string)this[EventIdColumn];
            }

            set
            {
                // Null is turned into an empty string, so reading EventId after setting it to null
                // gives "", not null.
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

        [DataMemberAttribute(), SuppressMessage("Microsoft.Serialization", "CA2327:AnnotateSerializableTypesWithDataContractResolver", Justification = "This attribute will eventually be applied by the perf team. Until then they have instructed partners to suppress.")]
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

        [DataMemberAttribute(), SuppressMessage("Microsoft.Serialization", "CA2327:AnnotateSerializableTypesWithDataContractResolver", Justification = "This attribute will eventually be applied by the perf team. Until then they have instructed partners to suppress.")]
        [Column(PriceColumn)]
        public decimal Price
        {
            get
            {
                // Convert.ToDecimal returns 0 for a null column value and parses a string using
                // the current culture, so a stored "12.50" reads back as 12.50m. Text that is not
                // numeric throws FormatException.
                return System.Convert.ToDecimal(this[PriceColumn]);
            }

            set
            {
                if (value == null)
                {
                    this[PriceColumn] = "";
                }
                else
                {
                    // The decimal is stored boxed under PRICE, so the conversion in the getter
                    // returns it unchanged.
                    this[PriceColumn] = value;
                }
            }
        }


        /// <summary>
        /// ISPURCHASEPRODUCT is read back as an int. For example, a stored byte 1 gives 1; an unset
        /// or null value gives null.
        /// </summary>
        [DataMemberAttribute(), SuppressMessage("Microsoft.Serialization", "CA2327:AnnotateSerializableTypesWithDataContractResolver", Justification = "This attribute will eventually be applied by the perf team. Until then they have instructed partners to suppress.")]
        [Column(isPurchaseColumn)]
        public int? isPurchase
        {
            get
            {
                // The null test comes first because Convert.ToInt32 would turn null into 0, and
                // this property keeps an unset value apart from 0.
                return this[isPurchaseColumn] == null ? null : Convert.ToInt32(this[isPurchaseColumn]);
            }

            set
            {
                if (value == null)
                {
                    this[isPurchaseColumn] = null;
                }
                else
                {
                    // A non-null value is stored as a boxed int, which Convert.ToInt32 in the
                    // getter returns as is.
                    this[isPurchaseColumn] = value;
                }
            }
        }

        [DataMemberAttribute(), SuppressMessage("Microsoft.Serialization", "CA2327:AnnotateSerializableTypesWithDataContractResolver", Justification = "This attribute will eventually be applied by the perf team. Until then they have instructed partners to suppress.")]
        [Column(TypeColumn)]
        public string Type
        {
            get
            {
                return (string)this[TypeColumn];

            }

            set
            {
                // This is the same null-to-empty rule as EventId; AssetId follows it too.
                if (value == null)
                {
                    this[TypeColumn] = "";
                }
                else
                {
                    this[TypeColumn] = value;
                }
            }
        }

        [DataMemberAttribute(), SuppressMessage("Microsoft.Serialization", "CA2327:AnnotateSerializableTypesWithDataContractResolver", Justification = "This attribute will eventually be applied by the perf team. Until then they have instructed partners to suppress.")]
        [Column(AssetIdColumn)]
        public string AssetId
        {
            get
            {
                return (string)this[AssetIdColumn];
            }

            set
            {
                if (value == null)
                {
                    this[AssetIdColumn] = "";
                }
                else
                {
                    this[AssetIdColumn] = value;
                }
            }
        }
    }
}
