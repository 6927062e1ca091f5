namespace LanbeNex.CommerceRuntime
{
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    using Microsoft.Dynamics.Commerce.Runtime.ComponentModel.DataAnnotations;
    using Microsoft.Dynamics.Commerce.Runtime.DataModel;

    /// <summary>
    /// Extension entity for the Itembarcode data entity.
    /// </summary>
    public class WELVEVIKItemBarcodeEntity
    {
        /// <summary>
        /// Gets or sets the Element itemid column.
        /// </summary>
        [DataMember]
        public string itemId { get; set; }

        /// <summary>
        /// Gets or sets the barcode setup id.
        /// </summary>
        [DataMember]
        public string barcodeSetupid { get; set; }

        /// <summary>
        /// Barcode text for the item; plain property, not backed by a property bag.
        /// </summary>
        [DataMember]
        public string itemBarCode { get; set; }

        /// <summary>
        /// Unit of measure the barcode applies to.
        /// </summary>
        [DataMember]
        public string unitID { get; set; }
    }
}
