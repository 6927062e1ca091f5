/*
 * Response message that carries one page of WELVEVIKRetailSalesTransactionEntity rows as a
 * PagedResult, assigned once in the constructor and exposed read-only for serialization.
 */
using Microsoft.Dynamics.Commerce.Runtime;
using Microsoft.Dynamics.Commerce.Runtime.DataModel;
using Microsoft.Dynamics.Commerce.Runtime.Messages;
using System.Runtime.Serialization;

namespace GalroNix.CommnerceRuntime
{
    internal class WELVEVIKRetailSalesTransactionResponse : Response
    {
        public WELVEVIKRetailSalesTransactionResponse(PagedResult<WELVEVIKRetailSalesTransactionEntity> dataobject)
        {
            this.DataObject = dataobject;
        }

        [DataMember]
        public PagedResult<WELVEVIKRetailSalesTransactionEntity> DataObject { get; private set; }
    }
}
