/*
 * The response returned after the registration insert. It wraps a SybeVoTransactionEntity that
 * SybeVoService.insertEventTransaction creates new and does not fill from the inserted row.
 */
using Microsoft.Dynamics.Commerce.Runtime.DataModel;
using System.Runtime.Serialization;

namespace SybeVo.CommerceRuntime
{
    [DataContract]
    class SybeVoTransactionInsertResponse : Microsoft.Dynamics.Commerce.Runtime.Messages.Response
    {
        public SybeVoTransactionInsertResponse(SybeVoTransactionEntity eventRegistrationTransEntities)
        {
            this.eventRegistrationTransEntities = eventRegistrationTransEntities;
        }

        [DataMember]
        public SybeVoTransactionEntity eventRegistrationTransEntities
        {
            get;
            private set;
        }
    }
}
