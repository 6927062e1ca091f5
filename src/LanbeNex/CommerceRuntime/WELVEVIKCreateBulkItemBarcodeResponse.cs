using System.Runtime.Serialization;
using Microsoft.Dynamics.Commerce.Runtime.DataModel;
using Microsoft.Dynamics.Commerce.Runtime.Messages;

namespace LanbeNex.CommerceRuntime
{
    /// <summary>
    /// The response for create barcode.
    /// </summary>
    public class WELVEVIKCreateBulkItemBarcodeResponse : Response
    {
        /// <summary>
        /// Get step request.
        /// </summary>
        /// <param name="dataobject">string</param>
        public WELVEVIKCreateBulkItemBarcodeResponse(string dataobject)
        {
            // The barcode service only ever sets this to one fixed status text. It does not report
            // per-row outcomes.
            DataObject = dataobject;
        }

        /// <summary>
        /// hasil response.
        /// </summary>
        /// <returns></returns>
        [DataMember]
        public string DataObject { get; private set; }
    }
}
