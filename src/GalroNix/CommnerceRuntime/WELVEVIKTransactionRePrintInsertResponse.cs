/*
 * Response message that returns a single string result, assigned once in the constructor and
 * exposed read-only for serialization.
 */
using Microsoft.Dynamics.Commerce.Runtime.Messages;
using System.Runtime.Serialization;

namespace GalroNix.CommnerceRuntime
{
    internal class WELVEVIKTransactionRePrintInsertResponse : Response
    {
        public WELVEVIKTransactionRePrintInsertResponse(string dataobject)
        {
            this.DataObject = dataobject;
        }

        [DataMember]
        public string DataObject { get; private set; }
    }
}
