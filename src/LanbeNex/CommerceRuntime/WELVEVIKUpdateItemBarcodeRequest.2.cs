namespace LanbeNex.CommerceRuntime
{   
    using System.Runtime.Serialization;
    using Microsoft.Dynamics.Commerce.Runtime.Messages;

    [DataContract]
    public sealed class WELVEVIKUpdateItemBarcodeRequest : Request
    {
        public WELVEVIKUpdateItemBarcodeRequest(string itemBarCode, string newItemBarCode)
        {
            this.ItemBarCode = itemBarCode;
            this.NewItemBarCode = newItemBarCode;
        }

        public string ItemBarCode { get; private set; }

        public string NewItemBarCode { get; private set; }
    }
}
