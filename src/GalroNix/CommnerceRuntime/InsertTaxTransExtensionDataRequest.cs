/*
 * A data request that carries one SalesTransaction, set once through the constructor; the Required
 * attribute marks Transaction as a value that must be present.
 */
using System.Runtime.Serialization;
using Microsoft.Dynamics.Commerce.Runtime.ComponentModel.DataAnnotations;
using Microsoft.Dynamics.Commerce.Runtime.DataModel;
using Microsoft.Dynamics.Commerce.Runtime.DataServices.Messages;

namespace GalroNix.CommnerceRuntime
{
    public sealed class InsertTaxTransExtensionDataRequest : DataRequest
    {
        public InsertTaxTransExtensionDataRequest(SalesTransaction transaction)
        {
            this.Transaction = transaction;
        }

        [DataMember]
        [Required]
        public SalesTransaction Transaction { get; private set; }
    }
}
