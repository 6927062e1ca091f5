using Microsoft.Dynamics.Commerce.Runtime.DataModel;
using Microsoft.Dynamics.Commerce.Runtime.Hosting.Contracts;
using Microsoft.Dynamics.Commerce.Runtime.Messages;
using Microsoft.Dynamics.Commerce.Runtime.Services.Messages;
using System.Threading.Tasks;

namespace LanbeNex.CommerceRuntime
{
    /// <summary>
    /// Represents the custom WELVEVIKBound Controller.
    /// </summary>
    [BindEntity(typeof(WELVEVIKVoucherEntity))]
    [RoutePrefix("Bound")]
    public class WELVEVIKBoundController : IController
    {
        /// <summary>
        /// Send responses for voucher variable that is set in the query parameter 
        /// using the HTTP-POST method instead of the HTTP-GET method.
        /// </summary>
        /// <param name="context">The endpoint context.</param>
        /// <param name="voucherIdData">The voucher ID.</param>
        /// <returns>A WELVEVIKVoucherEntity.</returns>
        [HttpPost]
        [Authorization(CommerceRoles.Customer, CommerceRoles.Device, CommerceRoles.Employee, CommerceRoles.Application)]
        public async Task<WELVEVIKVoucherEntity> CheckVoucherEntityRequest(IEndpointContext context, string voucherIdData)
        {
            // Voucher lookup. The ID goes to the data request unchecked, and the result is
            // whatever entity the handler returns.
            var request = new WELVEVIKVoucherEntityDataRequest(voucherIdData);
            var response = await context.ExecuteAsync<WELVEVIKVoucherEntityDataResponse>(request).ConfigureAwait(false);
            return response.voucherDataEntity;
        }

        /// <summary>
        /// Send responses for voucher variable that is set in the query parameter 
        /// using the HTTP-POST method instead of the HTTP-GET method.
        /// </summary>
        /// <param name="context">The endpoint context.</param>
        /// <param name="voucherIdData">The voucher ID.</param>
        /// <returns>A WELVEVIKVoucherEntity.</returns>
        [HttpPost]
        [Authorization(CommerceRoles.Customer, CommerceRoles.Device, CommerceRoles.Employee, CommerceRoles.Application)]
        public async Task<WELVEVIKVoucherEntity> VoucherUpdateEntityRequest(IEndpointContext context, string voucherIdData, string warehouseIdData, string transactionIdData, string custOwnerData)
        {
            // Passes voucher, warehouse, transaction and customer owner through unchanged to the
            // update handler.
            var request = new WELVEVIKVoucherUpdateEntityDataRequest(voucherIdData, warehouseIdData, transactionIdData, custOwnerData);
            var response = await context.ExecuteAsync<WELVEVIKVoucherUpdateEntityDataResponse>(request).ConfigureAwait(false);
            return response.VoucherUpdateDataEntity;
        }

        /// <summary>
        /// Send responses for voucher variable that is set in the query parameter 
        /// using the HTTP-POST method instead of the HTTP-GET method.
        /// </summary>
        /// <param name="context">The endpoint context.</param>
        /// <param name="transactionIdData">The transaction ID.</param>
        /// <returns>A WELVEVIKVoucherEntity.</returns>
        [HttpPost]
        [Authorization(CommerceRoles.Customer, CommerceRoles.Device, CommerceRoles.Employee, CommerceRoles.Application)]
        public async Task<WELVEVIKVoucherEntity> VoucherPostUpdateRequest(IEndpointContext context, string transactionIdData, string receiptIdData)
        {
            // Posts the voucher update for a transaction and receipt. It returns the same entity
            // type as the other voucher endpoints.
            var request = new WELVEVIKVoucherPostUpdateDataRequest(transactionIdData, receiptIdData);
            var response = await context.ExecuteAsync<WELVEVIKVoucherPostUpdateDataResponse>(request).ConfigureAwait(false);
            return response.VoucherUpdateDataEntity;
        }

        [HttpPost]
        [Authorization(CommerceRoles.Customer, CommerceRoles.Device, CommerceRoles.Employee, CommerceRoles.Application)]
        public async Task<string> RemoveChangeBack(IEndpointContext context, string transactionId, int lineNum, int TenderType)
        {
            // Returns only the transaction ID echoed by the handler, not the updated line.
            var request = new WELVEVIKVoucherRemoveChangeBackRequest(transactionId, lineNum, TenderType);
            var response = await context.ExecuteAsync<WELVEVIKVoucherRemoveChangeBackResponse>(request).ConfigureAwait(false);
            return response.transactionId;
        }

        [HttpPost]
        [Authorization(CommerceRoles.Customer, CommerceRoles.Device, CommerceRoles.Employee, CommerceRoles.Application)]
        public async Task<string> VoucherCancel(IEndpointContext context, string voucher)
        {
            // Returns the voucher ID reported by the cancel handler.
            var request = new WELVEVIKVoucherCancelRequest(voucher);
            var response = await context.ExecuteAsync<WELVEVIKVoucherCancelDataResponse>(request).ConfigureAwait(false);
            return response.voucherId;
        }



    }
}
