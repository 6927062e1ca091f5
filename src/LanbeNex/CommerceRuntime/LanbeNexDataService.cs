/*
 * Routes five voucher request types to private methods. Each method forwards its inputs to a
 * head-office realtime extension method, named by a string, and wraps the outcome in a matching
 * response. Execute picks the method by the request's exact runtime type. Each method null-checks
 * its key input, builds an InvokeExtensionMethodRealtimeRequest and awaits it through the
 * request's own RequestContext. CheckVoucherId, UpdateDataVoucher and PostUpdateDataVoucher read
 * the returned ReadOnlyCollection<object> by fixed positions into a new WELVEVIKVoucherEntity, so
 * they depend on the order in which the head office returns its values. VoucherCancel and
 * RemoveChangeBack do not read the result and echo an input back instead.
 */
namespace LanbeNex.CommerceRuntime
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Collections.ObjectModel;
    using Microsoft.Dynamics.Commerce.Runtime;
    using Microsoft.Dynamics.Commerce.Runtime.DataModel;
    using Microsoft.Dynamics.Commerce.Runtime.Messages;
    using Microsoft.Dynamics.Commerce.Runtime.RealtimeServices.Messages;
    using Microsoft.Dynamics.Commerce.Runtime.Services.Messages;

    /// <summary>
    /// Request handler to process the voucher requests.
    /// </summary>
    public class LanbeNexDataService : IRequestHandlerAsync
    {
        /// <summary>
        /// Returns a collection of supported request types by this handler.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Type> SupportedRequestTypes
        {
            get
            {
                // Five voucher requests are handled here: check, reserve, post, cancel and change-back removal.
                return new[] { typeof(WELVEVIKVoucherEntityDataRequest), typeof(WELVEVIKVoucherUpdateEntityDataRequest), typeof(WELVEVIKVoucherPostUpdateDataRequest), typeof(WELVEVIKVoucherCancelRequest), typeof(WELVEVIKVoucherRemoveChangeBackRequest) };
            }
        }

        /// <summary>
        /// Processes the specified request.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>
        /// The response.
        /// </returns>
        public async Task<Response> Execute(Request request)
        {
            // The null check runs before GetType, so a null request raises ArgumentNullException
            // rather than a NullReferenceException.
            if (request == null)
            {
                throw new ArgumentNullException("request");
            }

            Type reqType = request.GetType();
            // The checks compare exact types rather than using "is", so a subclass of one of these
            // request types matches no branch and ends in NotSupportedException.
            if (reqType == typeof(WELVEVIKVoucherEntityDataRequest))
            {
                return await this.CheckVoucherId((WELVEVIKVoucherEntityDataRequest)request);
            }
            else if (reqType == typeof(WELVEVIKVoucherUpdateEntityDataRequest))
            {
                return await this.UpdateDataVoucher((WELVEVIKVoucherUpdateEntityDataRequest)request);
            }else if (reqType == typeof(WELVEVIKVoucherPostUpdateDataRequest))
            {
                return await this.PostUpdateDataVoucher((WELVEVIKVoucherPostUpdateDataRequest)request);
            }
            else if (reqType == typeof(WELVEVIKVoucherCancelRequest))
            {
                return await this.VoucherCancel((WELVEVIKVoucherCancelRequest)request);
            }
            else if (reqType == typeof(WELVEVIKVoucherRemoveChangeBackRequest))
            {
                return await this.RemoveChangeBack((WELVEVIKVoucherRemoveChangeBackRequest)request);
            }
            // Every type other than the five listed lands here; the type is written into the
            // message with the invariant culture, so the text does not vary by locale.
            string message = string.Format(CultureInfo.InvariantCulture, "Request '{0}' is not supported.", reqType);
            throw new NotSupportedException(message);
        }

        /// <summary>
        /// Cancels the use of a voucher.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>The voucher id.</returns>
        private async Task<Response> VoucherCancel(WELVEVIKVoucherCancelRequest request)
        {
            ThrowIf.Null(request, "request");
            ThrowIf.Null(request.voucherIdData, "voucherIdData");

            // "updateIsUse" is the head-office method name, and voucherIdData is its only
            // argument.
            var extensionRequest = new InvokeExtensionMethodRealtimeRequest("updateIsUse", request.voucherIdData);
            // The call is awaited so that a failure in it propagates before a response is built;
            // its Result is not read.
            await request.RequestContext.ExecuteAsync<InvokeExtensionMethodRealtimeResponse>(extensionRequest).ConfigureAwait(false);

            // The response carries the caller's own voucher id, not data returned by the head
            // office.
            return new WELVEVIKVoucherCancelDataResponse(request.voucherIdData);
        }

        /// <summary>
        /// Removes the change given back on a tender line at the head office.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>The transaction id.</returns>
        private async Task<Response> RemoveChangeBack(WELVEVIKVoucherRemoveChangeBackRequest request)
        {
            ThrowIf.Null(request, "request");
            ThrowIf.Null(request.transactionId, "transactionId");

            // Arguments go in the order transaction id, line number, tender type; only
            // transactionId is null-checked, so a null tenderType is passed on unchanged.
            var extensionRequest = new InvokeExtensionMethodRealtimeRequest("removeChangeBack", request.transactionId, request.lineNum, request.tenderType);
            await request.RequestContext.ExecuteAsync<InvokeExtensionMethodRealtimeResponse>(extensionRequest).ConfigureAwait(false);

            // As in VoucherCancel, the response echoes the input id and ignores the realtime
            // result.
            return new WELVEVIKVoucherRemoveChangeBackResponse(request.transactionId);
        }

        /// <summary>
        /// Looks up a voucher through "paymentVoucher" and maps four positions: 0 result info, 1
        /// amount, 2 voucher id, 3 status. A result with fewer than four elements throws
        /// ArgumentOutOfRangeException at the first missing index, and a null at position 1 throws
        /// when ToString is called on it.
        /// </summary>
        private async Task<Response> CheckVoucherId(WELVEVIKVoucherEntityDataRequest request)
        {
            ThrowIf.Null(request, "request");
            ThrowIf.Null(request.voucherIdData, "voucherIdData");

            var voucherEntity = new WELVEVIKVoucherEntity();
            var extensionRequest = new InvokeExtensionMethodRealtimeRequest("paymentVoucher", request.voucherIdData);
            var response = await request.RequestContext.ExecuteAsync<InvokeExtensionMethodRealtimeResponse>(extensionRequest).ConfigureAwait(false);

            // extract values from resulting ReadOnlyCollection<object> by index
            ReadOnlyCollection<object> results = response.Result;


            // Convert.ToString turns a null element into an empty string instead of throwing.
            voucherEntity.ResultInfoData = Convert.ToString(results[0]);
            // The amount is converted as the head office returned it, zero included.
            if (results[1].ToString() == "0")
                voucherEntity.TotalAmountData = decimal.Zero;
            else
                voucherEntity.TotalAmountData = Convert.ToDecimal(results[1]);

            voucherEntity.VoucherIdData = Convert.ToString(results[2]);
            voucherEntity.StatusData = Convert.ToString(results[3]);
            return new WELVEVIKVoucherEntityDataResponse(voucherEntity);
        }

        /// <summary>
        /// Sends voucher id, warehouse id, transaction id and customer owner, in that order, to
        /// "updateVoucherPayment", and only VoucherIdData is null-checked. Positions 0, 1 and 2 of
        /// the result become result info, voucher id and warehouse id, so a result shorter than
        /// three elements throws ArgumentOutOfRangeException.
        /// </summary>
        private async Task<Response> UpdateDataVoucher(WELVEVIKVoucherUpdateEntityDataRequest request)
        {
            ThrowIf.Null(request, "request");
            ThrowIf.Null(request.VoucherIdData, "VoucherIdData");

            var voucherUpdateEntity = new WELVEVIKVoucherEntity();
            var extensionRequest = new InvokeExtensionMethodRealtimeRequest("updateVoucherPayment", request.VoucherIdData, request.WarehouseIdData, request.TransactionIdData, request.CustOwnerData);

            var response = await request.RequestContext.ExecuteAsync<InvokeExtensionMethodRealtimeResponse>(extensionRequest).ConfigureAwait(false);

            // extract values from resulting ReadOnlyCollection<object> by index
            ReadOnlyCollection<object> results = response.Result;

            voucherUpdateEntity.TotalAmountData = Convert.ToDecimal(10);
            voucherUpdateEntity.ResultInfoData = Convert.ToString(results[0]);
            voucherUpdateEntity.VoucherIdData = Convert.ToString(results[1]);
            voucherUpdateEntity.WarehouseIdData = Convert.ToString(results[2]);
            return new WELVEVIKVoucherUpdateEntityDataResponse(voucherUpdateEntity);

        }

        /// <summary>
        /// Sends transaction id and receipt id to "postUpdateVoucherPayment". Positions 0, 1 and 2
        /// of the result become result info, transaction id and receipt id, so this mapping and the
        /// head-office reply must keep the same order.
        /// </summary>
        private async Task<Response> PostUpdateDataVoucher(WELVEVIKVoucherPostUpdateDataRequest request)
        {
            ThrowIf.Null(request, "request");
            ThrowIf.Null(request.TransactionIdData, "TransactionIdData");

            var voucherUpdateEntity = new WELVEVIKVoucherEntity();
            var extensionRequest = new InvokeExtensionMethodRealtimeRequest("postUpdateVoucherPayment", request.TransactionIdData, request.ReceiptIdData);

            var response = await request.RequestContext.ExecuteAsync<InvokeExtensionMethodRealtimeResponse>(extensionRequest).ConfigureAwait(false);

            // extract values from resulting ReadOnlyCollection<object> by index
            ReadOnlyCollection<object> results = response.Result;

            voucherUpdateEntity.TotalAmountData = Convert.ToDecimal(10);
            voucherUpdateEntity.ResultInfoData = Convert.ToString(results[0]);
            voucherUpdateEntity.TransactionIdData = Convert.ToString(results[1]);
            voucherUpdateEntity.ReceiptIdData = Convert.ToString(results[2]);
            return new WELVEVIKVoucherPostUpdateDataResponse(voucherUpdateEntity);

        }
    }
}
