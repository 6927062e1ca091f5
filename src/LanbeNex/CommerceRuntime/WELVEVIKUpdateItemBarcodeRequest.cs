using System.Runtime.Serialization;
using Microsoft.Dynamics.Commerce.Runtime.Messages;

namespace LanbeNex.CommerceRuntime
{
    /// <summary>
    /// Contract for update barcode request.
    /// </summary>
    [DataContract]
    public sealed class WELVEVIKUpdateItemBarcodeRequest : Request
    {
        /// <summary>
        /// Update barcode.
        /// </summary>
        /// <param name="itemBarCode">current item barcode</param>
        /// <param name="newItemBarCode">new item barcode</param>
        public WELVEVIKUpdateItemBarcodeRequest(string itemBarCode, string newItemBarCode)
        {
            // Only ItemBarCode is checked for existence before the update. NewItemBarCode is
            // passed to the update procedure unchecked.
            ItemBarCode = itemBarCode;
            NewItemBarCode = newItemBarCode;
        }

        public string ItemBarCode { get; private set; }
        public string NewItemBarCode { get; private set; }
    }
}
