using System.Runtime.Serialization;
using Microsoft.Dynamics.Commerce.Runtime.DataModel;
using Microsoft.Dynamics.Commerce.Runtime.Messages;

namespace LanbeNex.CommerceRuntime
{
    /// <summary>
    /// The response for create barcode.
    /// </summary>
    public class WELVEVIKCreateItemBarcodeResponse : Response
    {
        /// <summary>
        /// Get step request.
        /// </summary>
        /// <param name="dataobject">ItemBarcode</param>
        public WELVEVIKCreateItemBarcodeResponse(ItemBarcode dataobject)
        {
            // This is the barcode built before the insert, including the generated RecordId that
            // was also sent as @recid.
            DataObject = dataobject;
        }

        /// <summary>
        /// hasil response.
        /// </summary>
        /// <returns></returns>
        [DataMember]
        public ItemBarcode DataObject { get; private set; }
    }
}
