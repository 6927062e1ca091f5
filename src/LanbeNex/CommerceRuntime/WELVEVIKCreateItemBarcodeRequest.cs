using System.Runtime.Serialization;
using Microsoft.Dynamics.Commerce.Runtime.Messages;

namespace LanbeNex.CommerceRuntime
{
    /// <summary>
    /// Contract for create barcode request.
    /// </summary>
    [DataContract]
    public sealed class WELVEVIKCreateItemBarcodeRequest : Request
    {
        /// <summary>
        /// Create barcode.
        /// </summary>
        /// <param name="itemId">itemId</param>
        /// <param name="barcodeSetupid">barcodesetupid</param>
        /// <param name="itemBarCode">itembarcode</param>
        /// <param name="unitID">unit id</param>
        public WELVEVIKCreateItemBarcodeRequest(string itemId, string barcodeSetupid, string itemBarCode, string unitID)
        {
            // Values are stored without checks. The service passes them to the insert procedure as
            // they are and also uses ItemBarCode as the returned Description.
            ItemId = itemId;
            BarcodeSetupid = barcodeSetupid;
            ItemBarCode = itemBarCode;
            UnitID = unitID;
        }

        public string ItemId { get; private set; }
        public string BarcodeSetupid { get; private set; }
        public string ItemBarCode { get; private set; }
        public string UnitID { get; private set; }
    }
}
