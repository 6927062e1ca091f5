/*
 * Carries the paged price results of a price-by-event request back to the controller, which
 * returns DataObject unchanged. The data contract attributes let this payload be serialized.
 */
namespace SybeVo.CommerceRuntime
{
    using System.Runtime.Serialization;
    using Microsoft.Dynamics.Commerce.Runtime;
    using Microsoft.Dynamics.Commerce.Runtime.Messages;
    using Microsoft.Dynamics.Commerce.Runtime.DataModel;

    [DataContract]
    class SybeVoGetPriceResponse : Response
    {
        public SybeVoGetPriceResponse(PagedResult<SybeVoPriceEntity> dataobject)
        {
            this.DataObject = dataobject;
        }

        [DataMember]
        public PagedResult<SybeVoPriceEntity> DataObject
        {
            get;
            private set;
        }
    }
}
