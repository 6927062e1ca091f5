/*
 * Serves WELVEVIKPaymentEDCCRTRequest by reading the card types of one tender type from
 * ax.RETAILSTORETENDERTYPECARDTABLE, limited to the current channel. A parameterized paged query
 * runs inside a DatabaseContext tied to the request context, and its rows come back as a
 * PagedResult<CardTypeInfo> wrapped in WELVEVIKPaymentEDCCRTResponse for the controller.
 */
namespace LanbeNex.CommerceRuntime
{
    using Microsoft.Dynamics.Commerce.Runtime;
    using Microsoft.Dynamics.Commerce.Runtime.Workflows;
    using Microsoft.Dynamics.Commerce.Runtime.Data.Types;
    using Microsoft.Dynamics.Commerce.Runtime.Data;
    using Microsoft.Dynamics.Commerce.Runtime.DataModel;
    using Microsoft.Dynamics.Commerce.Runtime.Entities;
    using Microsoft.Dynamics.Commerce.Runtime.Entities.DataEntities;
    using Microsoft.Dynamics.Commerce.Runtime.Messages;
    using Microsoft.Dynamics.Commerce.Runtime.Services.Messages;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Threading.Tasks;

    /// <summary>
    /// Request handler to process the card type request.
    /// </summary>
    public class WELVEVIKPaymentEDCCRTService : IRequestHandlerAsync
    {
        /// <summary>
        /// Gets the collection of supported request types by this handler.
        /// </summary>
        public IEnumerable<Type> SupportedRequestTypes
        {
            get
            {
                return new[] { typeof(WELVEVIKPaymentEDCCRTRequest) };
            }
        }
        public async Task<Response> Execute(Request request)
        {
            if (request == null)
            {
                throw new ArgumentNullException("request");
            }

            Type reqType = request.GetType();
            // The exact type comparison means a derived request type is not served and reaches
            // NotSupportedException.
            if (reqType == typeof(WELVEVIKPaymentEDCCRTRequest))
            {
                return await this.getEdcTypeCRT((WELVEVIKPaymentEDCCRTRequest)request).ConfigureAwait(false);
            }

            string message = string.Format(CultureInfo.InvariantCulture, "Request '{0}' is not supported.", reqType);
            throw new NotSupportedException(message);
        }

        /// <summary>
        /// Reads the card types of a tender type for the current channel.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>The card types.</returns>
        private async Task<Response> getEdcTypeCRT(WELVEVIKPaymentEDCCRTRequest request)
        {
            QueryResultSettings queryResultSettings = QueryResultSettings.SingleRecord;
            // Replacing the paging with PagingInfo(10) caps the read at ten rows, so an eleventh
            // card type for the same tender type and channel is not returned.
            queryResultSettings.Paging = new PagingInfo(10);

            // The read is awaited inside the using block, so the database context stays alive
            // until the rows are read and is disposed afterwards.
            using (var databaseContext = new DatabaseContext(request.RequestContext))
            {
                var query = new SqlPagedQuery(queryResultSettings)
                {
                    DatabaseSchema = "ax",
                    Select = new ColumnSet("RECID", "TENDERTYPEID", "CARDTYPEID", "NAME"),
                    From = "RETAILSTORETENDERTYPECARDTABLE",
                    Where = "TENDERTYPEID = @tendertypeid and CHANNEL = @channel"
                };

                // The channel filter uses the current channel's record id, so rows for other
                // channels never match. Both parameter names must match the placeholders in Where.
                query.Parameters["@channel"] = request.RequestContext.GetChannelConfiguration().RecordId;
                query.Parameters["@tendertypeid"] = request.tenderTypeData;

                // Rows are materialized as CardTypeInfo rather than as the entity type defined in
                // this assembly, and the PagedResult is handed to the response unchanged.
                var queryResult = await databaseContext.ReadEntityAsync<CardTypeInfo>(query).ConfigureAwait(false);
                return new WELVEVIKPaymentEDCCRTResponse(queryResult);
            }
        }
    }
}
