/*
 * Exposes commerce runtime endpoints for MyValue members and their points, each of which builds
 * one request object from its arguments, sends it through the endpoint context and returns a field
 * of the typed response. The class holds no state, so calls are independent and need no order.
 * Every result comes from whichever handler the runtime has registered for the request type, so
 * this class only shapes inputs and paging. Most endpoints allow the Customer, Device and Employee
 * roles. The Application role is allowed only on SearchMyValue and GetAllMyValue, and
 * GetAllMyValue does not allow Customer.
 */
namespace GalroNix.CommnerceRuntime
{
    using System;
    using System.Threading.Tasks;
    using LanbeNex.CommerceRuntime;
    using Microsoft.Dynamics.Commerce.Runtime;
    using Microsoft.Dynamics.Commerce.Runtime.Data;
    using Microsoft.Dynamics.Commerce.Runtime.Data.Types;
    using Microsoft.Dynamics.Commerce.Runtime.DataModel;
    using Microsoft.Dynamics.Commerce.Runtime.Handlers;
    using Microsoft.Dynamics.Commerce.Runtime.Hosting.Contracts;
    using Microsoft.Dynamics.Commerce.Runtime.Hosting.Contracts.Errors;
    using Microsoft.Dynamics.Commerce.Runtime.Messages;
    using Microsoft.Dynamics.Commerce.Runtime.Services.Messages;
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Controller class.
    /// </summary>
    public class GalroNixControllerOffline : IController
    {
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
            // Paging is set to a top of one after taking the single-record settings, so the search
            // asks for at most one matching member rather than a page of them.
            QueryResultSettings querySettings = QueryResultSettings.SingleRecord;
            querySettings.Paging = new PagingInfo(1);
            var request = new GalroNixSearchMyValueRequest(valueFilter, typeFilter) { QueryResultSettings = querySettings };
            // ExecuteAsync routes the request by its type, and ConfigureAwait(false) lets the
            // continuation run without returning to the caller's synchronization context.
            GalroNixSearchMyValueResponse response = await context.ExecuteAsync<GalroNixSearchMyValueResponse>(request).ConfigureAwait(false);
            return response.DataObject;
        }

        /// <summary>
        /// Get all MyValue members.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns>All member.</returns>
        [HttpGet]
        [Authorization(
             CommerceRoles.Application,
             CommerceRoles.Device,
             CommerceRoles.Employee)]
        public async Task<PagedResult<GalroNixEntity>> GetAllMyValue(IEndpointContext context)
        {
            // No paging cap is applied, so the returned PagedResult is meant to carry every member
            // the handler finds.
            var querySettings = QueryResultSettings.AllRecords;
            var request = new GalroNixGetMyValueRequest() { QueryResultSettings = querySettings };
            GalroNixGetMyValueResponse response = await context.ExecuteAsync<GalroNixGetMyValueResponse>(request).ConfigureAwait(false);
            return response.DataObject;
        }

        /// <summary>
        /// Create member MyValue.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="custAccount">Customer account.</param>
        /// <param name="email">Email.</param>
        /// <param name="fullname">Full name.</param>
        /// <param name="phone">Phone.</param>
        /// <param name="membershipName">Membership name.</param>
        /// <param name="membershipNumber">Membership number.</param>
        /// <returns>The member.</returns>
        [HttpPost]
        [Authorization(
             CommerceRoles.Customer,
             CommerceRoles.Device,
             CommerceRoles.Employee)]
        public async Task<GalroNixEntity> CreateMyValue(
            IEndpointContext context,
            string custAccount,
            string email,
            string fullname,
            string phone = "",
            string membershipName = "",
            string membershipNumber = "")
        {
            // The optional phone and membership arguments default to empty strings, not null, and
            // are passed to the request unchanged.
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
             CommerceRoles.Employee)]
        public async Task<GalroNixEntity> GetMyValue(
            IEndpointContext context,
            string myValueId)
        {
            // No QueryResultSettings are assigned here, so the request keeps whatever default it
            // was built with.
            var request = new GalroNixGetCustomerRequest(myValueId);
            GalroNixGetCustomerResponse response = await context.ExecuteAsync<GalroNixGetCustomerResponse>(request).ConfigureAwait(false);
            return response.DataObject;
        }
        /// <summary>
        /// Builds earning-point data from the transaction without the adjustment fields. Amount and
        /// exchange rate arrive as strings and are passed on without parsing or checking here, so a
        /// malformed number only surfaces, if at all, past this method.
        /// </summary>
        [HttpPost]
        [Authorization(
             CommerceRoles.Customer,
             CommerceRoles.Device,
             CommerceRoles.Employee)]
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
            QueryResultSettings querySettings = QueryResultSettings.FirstRecord;
            // The request constructor is positional with all-string arguments, so swapping two of
            // them still compiles but sends the wrong values.
            var request = new GalroNixPopulateDataEarningPointRequest(transId, amount, exchangeRate, outletID, referenceNo, valueID, accountNum) { QueryResultSettings = querySettings };
            GalroNixPopulateDataEarningPointResponse response = await context.ExecuteAsync<GalroNixPopulateDataEarningPointResponse>(request).ConfigureAwait(false);
            return response.DataObject;
        }
        /// <summary>
        /// Takes the same inputs as PopulateEarningPointMyValue, plus an optional adjusted
        /// reference number and adjustment type that default to empty strings and are placed last
        /// in the request.
        /// </summary>
        [HttpPost]
        [Authorization(
             CommerceRoles.Customer,
             CommerceRoles.Device,
             CommerceRoles.Employee)]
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
            QueryResultSettings querySettings = QueryResultSettings.FirstRecord;
            // The two adjustment values follow accountNum here, which matches this method's own
            // parameter order.
            var request = new GalroNixEarningPointRequest(transId, amount, exchangeRate, outletID, referenceNo, valueID, accountNum, adjustedReferenceNo, adjustmentType) { QueryResultSettings = querySettings };
            GalroNixEarningPointResponse response = await context.ExecuteAsync<GalroNixEarningPointResponse>(request).ConfigureAwait(false);
            return response.DataObject;
        }
        /// <summary>
        /// Here the adjusted reference number and adjustment type are required and sit before
        /// valueID and accountNum, the reverse of EarningPointMyValue, so a caller passing values
        /// by position must follow this order. For example, a value meant as valueID given fifth
        /// instead of eighth would land in adjustedReferenceNo.
        /// </summary>
        [HttpPost]
        [Authorization(
             CommerceRoles.Customer,
             CommerceRoles.Device,
             CommerceRoles.Employee)]
        public async Task<GalroNixEntity> ReturnPointMyValue(IEndpointContext context, string transId, string amount, string exchangeRate, string outletID, string referenceNo, string adjustedReferenceNo, string adjustmentType, string valueID, string accountNum)
        {
            QueryResultSettings querySettings = QueryResultSettings.FirstRecord;
            // Arguments are forwarded in this method's parameter order, so the request sees the
            // adjustment fields before the member identifiers.
            var request = new GalroNixReturnPointRequest(transId, amount, exchangeRate, outletID, referenceNo, adjustedReferenceNo, adjustmentType, valueID, accountNum) { QueryResultSettings = querySettings };
            GalroNixReturnPointResponse response = await context.ExecuteAsync<GalroNixReturnPointResponse>(request).ConfigureAwait(false);
            return response.DataObject;
        }
        /// <summary>
        /// Sends an account number together with a MyValue ID in one request and returns the member
        /// entity from the response.
        /// </summary>
        [HttpPost]
        [Authorization(
             CommerceRoles.Customer,
             CommerceRoles.Device,
             CommerceRoles.Employee)]
        public async Task<GalroNixEntity> UpdateMyValue(IEndpointContext context, string accountNum, string valueID)
        {
            QueryResultSettings querySettings = QueryResultSettings.FirstRecord;
            // The first-record setting limits the handler's query to one row.
            var request = new GalroNixUpdateMyValueRequest(accountNum, valueID) { QueryResultSettings = querySettings };
            GalroNixUpdateMyValueResponse response = await context.ExecuteAsync<GalroNixUpdateMyValueResponse>(request).ConfigureAwait(false);
            return response.DataObject;
        }
        /// <summary>
        /// Checks a customer by account number alone and returns the member entity the handler
        /// produces.
        /// </summary>
        [HttpPost]
        [Authorization(
             CommerceRoles.Customer,
             CommerceRoles.Device,
             CommerceRoles.Employee)]
        public async Task<GalroNixEntity> CheckCustomerMyValue(IEndpointContext context, string accountNum)
        {
            QueryResultSettings querySettings = QueryResultSettings.FirstRecord;
            // Only the account number reaches the request, so no MyValue ID is involved in this
            // check.
            var request = new GalroNixCheckCustomerRequest(accountNum) { QueryResultSettings = querySettings };
            GalroNixCheckCustomerResponse response = await context.ExecuteAsync<GalroNixCheckCustomerResponse>(request).ConfigureAwait(false);
            return response.DataObject;
        }
    }
}
