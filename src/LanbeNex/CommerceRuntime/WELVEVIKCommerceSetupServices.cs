/*
 * Serves a WELVEVIKCommerceSetupRequest by reading setup rows from the ext.KRECOMMERCESETUP table
 * and answering with the first one in BKP order. Execute checks the request's exact runtime type
 * and hands it to getdataParameters. That method builds a paged query from the request's own
 * QueryResultSettings, so the caller decides how many rows are read. When no row matches, the
 * response carries a freshly constructed entity rather than a query row.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using Microsoft.Dynamics.Commerce.Runtime;
using Microsoft.Dynamics.Commerce.Runtime.Data;
using Microsoft.Dynamics.Commerce.Runtime.DataModel;
using Microsoft.Dynamics.Commerce.Runtime.DataServices.Messages;
using Microsoft.Dynamics.Commerce.Runtime.Services.Messages;
using Microsoft.Dynamics.Commerce.Runtime.Messages;
using Microsoft.Dynamics.Commerce.Runtime.Entities;
using Microsoft.Dynamics.Commerce.Runtime.Hosting.Contracts;

namespace LanbeNex.CommerceRuntime
{
    internal class WELVEVIKCommerceSetupServices : IRequestHandlerAsync
    {
        /// <summary>
        /// Gets the collection of supported request types by this handler.
        /// </summary>
        public IEnumerable<Type> SupportedRequestTypes
        {
            get
            {
                // Only this one request type is listed, so the runtime routes nothing else here;
                // the type check in Execute mirrors this list.
                return new[]
                {
                            typeof(WELVEVIKCommerceSetupRequest)
                };
            }
        }

        /// <summary>
        /// Executes the workflow.
        /// </summary>
        /// <param name="request">The when request is replaced</param>
        /// <returns>The response.</returns>
        public async Task<Response> Execute(Request request)
        {
            if (request == null)
            {
                throw new ArgumentNullException("request");
            }

            Type reqType = request.GetType();
            // The comparison is on exact type rather than an is-check, so a subclass of the
            // request falls through to NotSupportedException.
            if (reqType == typeof(WELVEVIKCommerceSetupRequest))
            {
                return await this.getdataParameters((WELVEVIKCommerceSetupRequest)request);
            }
            else 
            {
                string message = string.Format(CultureInfo.InvariantCulture, "Request '{0}' is not supported.", reqType);
                throw new NotSupportedException(message);
            }
        }
        private async Task<Response> getdataParameters(WELVEVIKCommerceSetupRequest request)
        {
            // This default is what the response carries when the query finds no row, so an empty
            // result still yields a constructed entity.
            WELVEVIKCommerceSetupEntity commerceSetup = new WELVEVIKCommerceSetupEntity();
            ThrowIf.Null(request, "request");

            using (DatabaseContext databaseContext = new DatabaseContext(request.RequestContext))
            {
                //create query
                var query = new SqlPagedQuery(request.QueryResultSettings)
                {
                    DatabaseSchema = "ext",
                    Select = new ColumnSet(
                            "BKP", "DTP", "FTZ", "ITEMCOMMENT", "PAYMENTMETHOD", 
                            "EXCRATE", "DPPOTHER"
                        ),
                    From = "KRECOMMERCESETUP",
                    OrderBy = "BKP",
                    Where = "BKP != @bkp"
                };
                // Binds the value that the Where clause compares BKP against; rows whose BKP
                // equals it are left out of the result.
                query.Parameters["@bkp"] = "";
                PagedResult<WELVEVIKCommerceSetupEntity> queryResults = await databaseContext
                                                                .ReadEntityAsync<WELVEVIKCommerceSetupEntity>(query)
                                                                .ConfigureAwait(false);
                // Only the first row of the page is kept; with OrderBy on BKP, that is the row
                // with the lowest BKP value.
                if (queryResults.Results.Count != 0)
                    commerceSetup = queryResults.Results[0];

                return new WELVEVIKCommerceSetupResponse(commerceSetup);
            }
        }
    }
}
