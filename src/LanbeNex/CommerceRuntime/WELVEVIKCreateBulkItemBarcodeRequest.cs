using System.Collections.Generic;
using System.Runtime.Serialization;
using Microsoft.Dynamics.Commerce.Runtime.DataModel;
using Microsoft.Dynamics.Commerce.Runtime.Messages;

namespace LanbeNex.CommerceRuntime
{
    /// <summary>
    /// Contract for create barcode request.
    /// </summary>
    [DataContract]
    public sealed class WELVEVIKCreateBulkItemBarcodeRequest : Request
    {
        /// <summary>
        /// Create barcode.
        /// </summary>
        /// <param name="itemBarcodes">collection of item barcodes</param>
        public WELVEVIKCreateBulkItemBarcodeRequest(ICollection<WELVEVIKItemBarcodeEntity> itemBarcodes)
        {
            // The collection reference is stored as given, not copied. The controller always
            // passes a list, which is empty when the body has no results.
            ItemBarcodes = itemBarcodes;
        }

        public ICollection<WELVEVIKItemBarcodeEntity> ItemBarcodes { get; private set; }
    }
}
