using System.Runtime.Serialization;
using Microsoft.Dynamics.Commerce.Runtime.Messages;

namespace LanbeNex.CommerceRuntime
{
    /// <summary>
    /// Contract for delete barcode request.
    /// </summary>
    [DataContract]
    public sealed class WELVEVIKDeleteItemBarcodeRequest : Request
    {
        /// <summary>
        /// Delete barcode.
        /// </summary>
        /// <param name="itemBarCode">itemBarCode</param>
        public WELVEVIKDeleteItemBarcodeRequest(string itemBarCode)
        {
            // This value is matched exactly against INVENTITEMBARCODE.ITEMBARCODE before the
            // delete procedure runs.
            ItemBarCode = itemBarCode;
        }

        public string ItemBarCode { get; private set; }
    }
}
