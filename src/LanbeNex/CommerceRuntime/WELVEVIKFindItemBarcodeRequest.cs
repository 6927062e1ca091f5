using System.Runtime.Serialization;
using Microsoft.Dynamics.Commerce.Runtime.Messages;

namespace LanbeNex.CommerceRuntime
{
    /// <summary>
    /// Contract for find barcode request.
    /// </summary>
    [DataContract]
    public sealed class WELVEVIKFindItemBarcodeRequest : Request
    {
        /// <summary>
        /// Find barcode.
        /// </summary>
        /// <param name="itemBarCode">itemBarCode</param>
        public WELVEVIKFindItemBarcodeRequest(string itemBarCode)
        {
            // This value is matched exactly against INVENTITEMBARCODE.ITEMBARCODE. Only the first
            // match by ITEMID is returned.
            ItemBarCode = itemBarCode;
        }

        public string ItemBarCode { get; private set; }
    }
}
