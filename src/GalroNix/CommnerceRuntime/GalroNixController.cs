namespace GalroNix.CommnerceRuntime
{
    using System.Net;
    using System.Net.Http;
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;
    using LanbeNex.CommerceRuntime;
    using Microsoft.Dynamics.Commerce.Runtime;
    using Microsoft.Dynamics.Commerce.Runtime.DataModel;
    using Microsoft.Dynamics.Commerce.Runtime.Handlers;
    using Microsoft.Dynamics.Commerce.Runtime.Hosting.Contracts;
    using Microsoft.Dynamics.Commerce.Runtime.Hosting.Contracts.Errors;
    using Microsoft.Dynamics.Commerce.Runtime.Services.Messages;
    using Microsoft.Dynamics.Commerce.Runtime.Messages;
    using Microsoft.Dynamics.Commerce.Runtime.Data.Types;
    using Microsoft.Dynamics.Commerce.Runtime.Data;
    using GalroNix.CommnerceRuntime;

    /// <summary>
    /// Controller for MyValue members.
    /// </summary>
    [RoutePrefix("GalroNix")]
    [BindEntity(typeof(GalroNixEntity))]
    public class GalroNixController : IController
    {
        /// <summary>
        /// Insert Point MyValue.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="transId"></param>
        /// <param name="valueID"></param>
        /// <param name="point"></param>
        /// <returns>The insert point result.</returns>
        [HttpPost]
        [Authorization(
             CommerceRoles.Customer,
             CommerceRoles.Device,
             CommerceRoles.Employee,
             CommerceRoles.Application)]
        public async Task<string> InsertPointMyValue(
            IEndpointContext context,
            string transId,
            string valueID,
            int point)
        {
            // FirstRecord asks the handler for only the first matching row. The insert result
            // comes back as a plain string, not as an entity.
            QueryResultSettings querySettings = QueryResultSettings.FirstRecord;
            var request = new GalroNixInsertPointRequest(transId, valueID, point) { QueryResultSettings = querySettings };
            // ConfigureAwait(false) lets the continuation resume on any thread, since nothing
            // after the await uses the calling context.
            GalroNixInsertPointResponse response = await context.ExecuteAsync<GalroNixInsertPointResponse>(request).ConfigureAwait(false);
            return response.DataObject;
        }

        /// <summary>
        /// Get all MyValue members.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns>The members.</returns>
        [HttpGet]
        [Authorization(
             CommerceRoles.Application,
             CommerceRoles.Device,
             CommerceRoles.Employee)]
        public async Task<PagedResult<GalroNixEntity>> GetAllMyValue(IEndpointContext context)
        {
            // AllRecords puts no page limit on the query, so the whole member set comes back in
            // one PagedResult and the reply grows with the data. Customer callers are not among
            // the allowed roles for this endpoint.
            var querySettings = QueryResultSettings.AllRecords;
            var request = new GalroNixGetMyValueRequest() { QueryResultSettings = querySettings };
            GalroNixGetMyValueResponse response = await context.ExecuteAsync<GalroNixGetMyValueResponse>(request).ConfigureAwait(false);
            return response.DataObject;
        }

        /// <summary>
        /// Search MyValue.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="valueFilter">The myValueID.</param>
        /// <param name="typeFilter">The mode.</param>
        /// <returns>The member.</returns>
        [HttpPost]
        [Authorization(
             CommerceRoles.Customer,
             CommerceRoles.Device,
             CommerceRoles.Employee,
             CommerceRoles.Application)]
        public async Task<GalroNixEntity> SearchMyValue(IEndpointContext context, string valueFilter, string typeFilter)
        {
            // SingleRecord is followed by an explicit page of one, so the search yields at most
            // one member even when the filters match several.
            QueryResultSettings querySettings = QueryResultSettings.SingleRecord;
            querySettings.Paging = new PagingInfo(1);
            var request = new GalroNixSearchMyValueRequest(valueFilter, typeFilter) { QueryResultSettings = querySettings };
            GalroNixSearchMyValueResponse response = await context.ExecuteAsync<GalroNixSearchMyValueResponse>(request).ConfigureAwait(false);
            return response.DataObject;
        }

        /// <summary>
        /// Search Customer By MyValue id.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="myValueId">The MyValue ID.</param>
        /// <returns>The Customer account name.</returns>
        [HttpPost]
        [Authorization(
             CommerceRoles.Customer,
             CommerceRoles.Device,
             CommerceRoles.Employee,
             CommerceRoles.Application)]
        public async Task<string> SearchCustByMyValueId(IEndpointContext context, string myValueId)
        {
            // This uses the same one-row limit as SearchMyValue. Only the string in RetValue is
            // returned, not a member entity.
            QueryResultSettings querySettings = QueryResultSettings.SingleRecord;
            querySettings.Paging = new PagingInfo(1);
            var request = new GalroNixSearchCustByMyValueIdRequest(myValueId) { QueryResultSettings = querySettings };
            GalroNixSearchCustByMyValueIdResponse response = await context.ExecuteAsync<GalroNixSearchCustByMyValueIdResponse>(request).ConfigureAwait(false);
            return response.RetValue;
        }

        /// <summary>
        /// Create member MyValue.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="custAccount">Customer Account.</param>
        /// <param name="email">Email customer.</param>
        /// <param name="fullname">Full Name.</param>
        /// <param name="phone">Phone Number.</param>
        /// <param name="membershipName">Membership Name.</param>
        /// <param name="membershipNumber">Membership Number.</param>
        /// <returns>The member.</returns>
        [HttpPost]
        [Authorization(
             CommerceRoles.Customer,
             CommerceRoles.Device,
             CommerceRoles.Employee,
             CommerceRoles.Application)]
        public async Task<GalroNixEntity> CreateMyValue(
            IEndpointContext context,
            string custAccount,
            string email,
            string fullname,
            string phone = "",
            string membershipName = "",
            string membershipNumber = "")
        {
            // The optional fields default to empty strings rather than null and are passed to the
            // request unchanged.
            QueryResultSettings querySettings = QueryResultSettings.FirstRecord;
            var request = new GalroNixCreateCustomerRequest(custAccount, email, fullname, phone, membershipName, membershipNumber) { QueryResultSettings = querySettings };
            GalroNixCreateCustomerResponse response = await context.ExecuteAsync<GalroNixCreateCustomerResponse>(request).ConfigureAwait(false);
            return response.DataObject;
        }

        /// <summary>
        /// Get member MyValue.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="myValueId">The MyValue ID.</param>
        /// <returns>The member.</returns>
        [HttpPost]
        [Authorization(
             CommerceRoles.Customer,
             CommerceRoles.Device,
             CommerceRoles.Employee,
             CommerceRoles.Application)]
        public async Task<GalroNixEntity> GetMyValue(
            IEndpointContext context,
            string myValueId)
        {
            // No QueryResultSettings are set here, so the request keeps the default it was built
            // with. The other lookups pin FirstRecord or SingleRecord instead.
            var request = new GalroNixGetCustomerRequest(myValueId);
            GalroNixGetCustomerResponse response = await context.ExecuteAsync<GalroNixGetCustomerResponse>(request).ConfigureAwait(false);
            return response.DataObject;
        }

        /// <summary>
        /// Get the down payment of a customer order.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="invoiceId">invoice id of order.</param>
        /// <returns>The customer down payment.</returns>
        [HttpPost]
        [Authorization(
             CommerceRoles.Customer,
             CommerceRoles.Device,
             CommerceRoles.Employee,
             CommerceRoles.Application)]
        public async Task<GalroNixInvoiceEntity> GetMyValueCustomerOrder(
            IEndpointContext context,
            string invoiceId)
        {
            // The invoice id is forwarded as given. The result is an invoice entity rather than a
            // member entity.
            var request = new GalroNixGetDownPaymentCustOrderRequest(invoiceId);
            GalroNixGetDownPaymentCustOrderResponse response = await context.ExecuteAsync<GalroNixGetDownPaymentCustOrderResponse>(request).ConfigureAwait(false);
            return response.DataObject;
        }

        /// <summary>
        /// Populate Earning MyValue
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="transId">The trans id.</param>
        /// <param name="amount">The amount.</param>
        /// <param name="exchangeRate">The exchange rate.</param>
        /// <param name="outletID">The outletID.</param>
        /// <param name="referenceNo">The referenceNo.</param>
        /// <param name="valueID">The valueID.</param>
        /// <param name="accountNum">The account number.</param>
        /// <returns>The earning point.</returns>
        [HttpPost]
        [Authorization(
             CommerceRoles.Customer,
             CommerceRoles.Device,
             CommerceRoles.Employee,
             CommerceRoles.Application)]
        public async Task<GalroNixEntity> PopulateEarningPointMyValue(
           IEndpointContext context,
           string transId,
           string amount,
           string exchangeRate,
           string outletID,
           string referenceNo,
           string valueID,
           string accountNum)
        {
            // Amount and exchange rate arrive as strings and are forwarded as they are. No parsing
            // or range check happens in this method.
            QueryResultSettings querySettings = QueryResultSettings.FirstRecord;
            var request = new GalroNixPopulateDataEarningPointRequest(transId, amount, exchangeRate, outletID, referenceNo, valueID, accountNum) { QueryResultSettings = querySettings };
            GalroNixPopulateDataEarningPointResponse response = await context.ExecuteAsync<GalroNixPopulateDataEarningPointResponse>(request).ConfigureAwait(false);
            return response.DataObject;
        }

        /// <summary>
        /// Earning Point MyValue
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="transId">The trans id.</param>
        /// <param name="amount">The amount.</param>
        /// <param name="exchangeRate">The exchange rate.</param>
        /// <param name="outletID">The outletID.</param>
        /// <param name="referenceNo">The referenceNo.</param>
        /// <param name="valueID">The valueID.</param>
        /// <param name="accountNum">The account number.</param>
        /// <returns>The earning point response.</returns>
        [HttpPost]
        [Authorization(
             CommerceRoles.Customer,
             CommerceRoles.Device,
             CommerceRoles.Employee,
             CommerceRoles.Application)]
        public async Task<GalroNixEntity> EarningPointMyValue(
            IEndpointContext context,
            string transId,
            string amount,
            string exchangeRate,
            string outletID,
            string referenceNo,
            string valueID,
            string accountNum,
            string adjustedReferenceNo = "",
            string adjustmentType = "")
        {
            // Here the two adjustment fields are optional and come last. In ReturnPointMyValue
            // they are required and come before valueID. When editing either method, keep its
            // argument list in step with its request constructor.
            QueryResultSettings querySettings = QueryResultSettings.FirstRecord;
            var request = new GalroNixEarningPointRequest(transId, amount, exchangeRate, outletID, referenceNo, valueID, accountNum, adjustedReferenceNo, adjustmentType) { QueryResultSettings = querySettings };
            GalroNixEarningPointResponse response = await context.ExecuteAsync<GalroNixEarningPointResponse>(request).ConfigureAwait(false);
            return response.DataObject;
        }

        /// <summary>
        /// Return Point MyValue
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="transId">The trans id.</param>
        /// <param name="amount">The amount.</param>
        /// <param name="exchangeRate">The exchange rate.</param>
        /// <param name="outletID">The outletID.</param>
        /// <param name="referenceNo">The referenceNo.</param>
        /// <param name="adjustedReferenceNo">The adjustedReferenceNo.</param>
        /// <param name="adjustmentType">The adjustmentType.</param>
        /// <param name="valueID">The valueID.</param>
        /// <param name="accountNum">The account number.</param>
        /// <returns>The response return point.</returns>
        [HttpPost]
        [Authorization(
             CommerceRoles.Customer,
             CommerceRoles.Device,
             CommerceRoles.Employee,
             CommerceRoles.Application)]
        public async Task<GalroNixEntity> ReturnPointMyValue(IEndpointContext context, string transId, string amount, string exchangeRate, string outletID, string referenceNo, string adjustedReferenceNo, string adjustmentType, string valueID, string accountNum)
        {
            // Argument order matters: adjustedReferenceNo and adjustmentType come before valueID
            // and accountNum, matching GalroNixReturnPointRequest. Swapping two strings here still
            // compiles but sends the values to the wrong fields.
            QueryResultSettings querySettings = QueryResultSettings.FirstRecord;
            var request = new GalroNixReturnPointRequest(transId, amount, exchangeRate, outletID, referenceNo, adjustedReferenceNo, adjustmentType, valueID, accountNum) { QueryResultSettings = querySettings };
            GalroNixReturnPointResponse response = await context.ExecuteAsync<GalroNixReturnPointResponse>(request).ConfigureAwait(false);
            return response.DataObject;
        }

        /// <summary>
        /// Update MyValue.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="accountNum">The account number.</param>
        /// <param name="valueID">The valueID.</param>
        /// <returns>The response MyValue.</returns>
        [HttpPost]
        [Authorization(
             CommerceRoles.Customer,
             CommerceRoles.Device,
             CommerceRoles.Employee,
             CommerceRoles.Application)]
        public async Task<GalroNixEntity> UpdateMyValue(IEndpointContext context, string accountNum, string valueID)
        {
            // Both identifiers go to the request in the order account number, then value id, and
            // only the first record is asked for.
            QueryResultSettings querySettings = QueryResultSettings.FirstRecord;
            var request = new GalroNixUpdateMyValueRequest(accountNum, valueID) { QueryResultSettings = querySettings };
            GalroNixUpdateMyValueResponse response = await context.ExecuteAsync<GalroNixUpdateMyValueResponse>(request).ConfigureAwait(false);
            return response.DataObject;
        }

        /// <summary>
        /// Check customer MyValue.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="accountNum">The account number.</param>
        /// <returns>The response check customer.</returns>
        [HttpPost]
        [Authorization(
             CommerceRoles.Customer,
             CommerceRoles.Device,
             CommerceRoles.Employee,
             CommerceRoles.Application)]
        public async Task<GalroNixEntity> CheckCustomerMyValue(IEndpointContext context, string accountNum)
        {
            // Only the account number is sent, and only the first matching record is asked for.
            QueryResultSettings querySettings = QueryResultSettings.FirstRecord;
            var request = new GalroNixCheckCustomerRequest(accountNum) { QueryResultSettings = querySettings };
            GalroNixCheckCustomerResponse response = await context.ExecuteAsync<GalroNixCheckCustomerResponse>(request).ConfigureAwait(false);
            return response.DataObject;
        }

        /// <summary>
        /// Update MyValue in cart.
        /// </summary>
        /// <param name="context">The request context.</param>
        /// <param name="cart">Cart entity data.</param>
        /// <returns>Whether the update is valid.</returns>
        [HttpPost]
        [Authorization(
             CommerceRoles.Customer,
             CommerceRoles.Device,
             CommerceRoles.Employee,
             CommerceRoles.Application)]
        public async Task<bool> UpdateMyvalueCart(IEndpointContext context, Cart cart)
        {
            // Only the IsValid flag is returned. The cart is handed to the request, and no updated
            // cart comes back to the caller.
            QueryResultSettings querySettings = QueryResultSettings.FirstRecord;
            var request = new GalroNixUpdateCartRequest(cart) { QueryResultSettings = querySettings };
            GalroNixUpdateCartResponse response = await context.ExecuteAsync<GalroNixUpdateCartResponse>(request).ConfigureAwait(false);

            return response.IsValid;
        }
    }
}
