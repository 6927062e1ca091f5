/*
 * A runtime request carrying three strings for the event lookup: item id, offer id and event id,
 * all set once at construction. SybeVoService.getEventId compares the offer id and event id with
 * "" to choose its query, so null and empty values lead to different branches.
 */
using System.Runtime.Serialization;
using Microsoft.Dynamics.Commerce.Runtime.DataModel;
using Microsoft.Dynamics.Commerce.Runtime.Messages;

namespace SybeVo.CommerceRuntime
{
    [DataContract]
    class SybeVoRequest : Request
    {
        public SybeVoRequest(string itemIdData,string offerIdData,string eventIdData)
        {
            this.itemIdData = itemIdData;
            this.offerIdData = offerIdData;
            this.eventIdData = eventIdData;
        }

        public string itemIdData
        {
            get;
            private set;
        }

        public string offerIdData
        {
            get;
            private set;
        }

        public string eventIdData
        {
            get;
            private set;
        }

    }
}
