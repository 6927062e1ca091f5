/*
 * Holds the paged SybeVoHeaderEntity rows that SybeVoService.getEventId reads. The page is given
 * at construction and exposed read-only as DataObject.
 */
using Microsoft.Dynamics.Commerce.Runtime;
using Microsoft.Dynamics.Commerce.Runtime.DataModel;
using System.Runtime.Serialization;

namespace SybeVo.CommerceRuntime
{
    /// <summary>
    /// Create the response object
    /// </summary>
    [DataContract]
    class SybeVoResponse : Microsoft.Dynamics.Commerce.Runtime.Messages.Response
    {
        public SybeVoResponse(PagedResult<SybeVoHeaderEntity> dataobject)
        {
            DataObject = dataobject;
        }

        [DataMember]
        public PagedResult<SybeVoHeaderEntity> DataObject
        {
            get;
            private set;
        }
    }
}
