using System.Runtime.Serialization;
using Microsoft.Dynamics.Commerce.Runtime.DataModel;
using Microsoft.Dynamics.Commerce.Runtime.Messages;

namespace LanbeNex.CommerceRuntime
{
    /// <summary>
    /// The response for find barcode.
    /// </summary>
    public class WELVEVIKFindItemBarcodeResponse : Response
    {
        /// <summary>
        /// Get step request.
        /// </summary>
        /// <param name="dataobject">ItemBarcode</param>
        public WELVEVIKFindItemBarcodeResponse(ItemBarcode dataobject)
        {
            // The service never sets this to null. On a miss it is a default ItemBarcode whose
            // Description reads "Data not found".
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
