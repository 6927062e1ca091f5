/*
 * Exposes five HTTP POST actions for item barcodes under the WELVEVIKCreateItemBarcode route. Each
 * action packs its arguments into a request object and runs it through context.ExecuteAsync. The
 * runtime passes that request to the handler that lists its type, and the action returns one
 * property of the typed response. Find also admits the Customer role; the other four actions are
 * limited to Device, Employee and Application.
 */
using System.Threading.Tasks;
using Microsoft.Dynamics.Commerce.Runtime;
using Microsoft.Dynamics.Commerce.Runtime.DataModel;
using Microsoft.Dynamics.Commerce.Runtime.Hosting.Contracts;
using Microsoft.Dynamics.Commerce.Runtime.Messages;
using Microsoft.Dynamics.Commerce.Runtime.Services.Messages;
using Microsoft.Dynamics.Commerce.Runtime.Data;
using System.Collections.Generic;

namespace LanbeNex.CommerceRuntime
{
    /// <summary>
    /// The Controller to create barcodeitem
    /// </summary>
    [BindEntity(typeof(WELVEVIKApiEntity)), RoutePrefix("WELVEVIKCreateItemBarcode")]
    public class WELVEVIKCreateItemBarcodeController : IController
    {
        /// <summary>
        /// Create barcode.
        /// </summary>
        /// <param name="itemId">itemId</param>
        /// <param name="barcodeSetupid">barcodesetupid</param>
        /// <param name="itemBarCode">itembarcode</param>
        /// <param name="unitID">unit id</param>
        /// <returns></returns>
        [HttpPost]
        [Authorization("Device", "Employee", "Application")]
        public async Task<ItemBarcode> CreateData(IEndpointContext context, string itemId, string barcodeSetupid, string itemBarCode, string unitID)
        {
            // The ItemBarcode returned to the caller is the object the handler built in memory,
            // not a row read back after the insert.
            WELVEVIKCreateItemBarcodeRequest request = new WELVEVIKCreateItemBarcodeRequest(itemId, barcodeSetupid, itemBarCode, unitID);
            var response = await context.ExecuteAsync<WELVEVIKCreateItemBarcodeResponse>(request).ConfigureAwait(false);

            return response.DataObject;
        }

        /// <summary>
        /// Create bulk barcode.
        /// <param name="itemBarcodes">collection of item barcodes</param>
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Authorization("Device", "Employee", "Application")]
        public async Task<string> CreateBulkData(IEndpointContext context, PagedResult< WELVEVIKItemBarcodeEntity> itemBarcodes)
        {
            List<WELVEVIKItemBarcodeEntity> itemBarcodesList = new List<WELVEVIKItemBarcodeEntity>();
            // Copies the posted page into a plain list, so a null body or null Results becomes an
            // empty list; the handler then loops zero times and still answers with its fixed
            // message.
            if (itemBarcodes != null && itemBarcodes.Results != null)
            {
                itemBarcodesList.AddRange(itemBarcodes.Results);
            }

            WELVEVIKCreateBulkItemBarcodeRequest request = new WELVEVIKCreateBulkItemBarcodeRequest(itemBarcodesList);
            var response = await context.ExecuteAsync<WELVEVIKCreateBulkItemBarcodeResponse>(request).ConfigureAwait(false);

            return response.DataObject;
        }

        /// <summary>
        /// Find item barcode.
        /// </summary>
        /// <param name="itemBarCode">itembarcode</param>
        /// <returns></returns>
        [HttpPost]
        [Authorization("Customer", "Device", "Employee", "Application")]
        public async Task<ItemBarcode> FindData(IEndpointContext context, string itemBarCode)
        {
            // When no barcode matches, the handler returns an empty ItemBarcode whose Description
            // reports that nothing was found, so callers check that field rather than testing for
            // null.
            WELVEVIKFindItemBarcodeRequest request = new WELVEVIKFindItemBarcodeRequest(itemBarCode);
            var response = await context.ExecuteAsync<WELVEVIKFindItemBarcodeResponse>(request).ConfigureAwait(false);

            return response.DataObject;
        }

        /// <summary>
        /// Delet item barcode.
        /// </summary>
        /// <param name="itemBarCode">itembarcode</param>
        /// <returns></returns>
        [HttpPost]
        [Authorization("Device", "Employee", "Application")]
        public async Task<string> DeleteData(IEndpointContext context, string itemBarCode)
        {
            // The result is a text message; a missing barcode is reported inside that message, not
            // as an error.
            WELVEVIKDeleteItemBarcodeRequest request = new WELVEVIKDeleteItemBarcodeRequest(itemBarCode);
            var response = await context.ExecuteAsync<WELVEVIKDeleteItemBarcodeResponse>(request).ConfigureAwait(false);

            return response.mssge;
        }

        /// <summary>
        /// itemBarCode must match an existing row, otherwise no procedure runs and a not-found
        /// message comes back. newitemBarCode is passed on to the update procedure, and the result
        /// is status text like DeleteData's.
        /// </summary>
        [HttpPost]
        [Authorization("Device", "Employee", "Application")]
        public async Task<string> UpdateData(IEndpointContext context, string itemBarCode, string newitemBarCode)
        {
            WELVEVIKUpdateItemBarcodeRequest request = new WELVEVIKUpdateItemBarcodeRequest(itemBarCode, newitemBarCode);
            var response = await context.ExecuteAsync<WELVEVIKUpdateItemBarcodeResponse>(request).ConfigureAwait(false);

            return response.mssge;
        }
    }
}
