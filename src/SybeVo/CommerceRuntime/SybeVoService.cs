/*
 * Handles three runtime requests against the ext schema: reading event headers for an item,
 * inserting an event registration through a stored procedure, and reading event prices. Execute is
 * the single entry point: it matches the request type and awaits the matching method, and
 * SupportedRequestTypes lists the same three types so the runtime routes them here. The two read
 * methods share one pattern. Each takes the caller's QueryResultSettings or falls back to a
 * one-row page, binds channel-level parameters from the RequestContext, and reads
 * SybeVoDetailProductsView into entities. Each method opens its own DatabaseContext in a using
 * block, so no database context is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Common;
using System.Text;
using System.Threading.Tasks;
using Microsoft.Dynamics.Commerce.Runtime.Data;
using Microsoft.Dynamics.Commerce.Runtime;
using Microsoft.Dynamics.Commerce.Runtime.DataModel;
using Microsoft.Dynamics.Commerce.Runtime.Hosting.Contracts;
using Microsoft.Dynamics.Commerce.Runtime.Messages;
using Microsoft.Dynamics.Commerce.Runtime.RealtimeServices.Messages;

namespace SybeVo.CommerceRuntime
{
    /// <summary>
    /// Get the EventId by querying the view using SQL
    /// </summary>
    class SybeVoService : IRequestHandlerAsync
    {

        /// <summary>
        /// Gets the collection of supported requests for this service.
        /// </summary>
        public IEnumerable<Type> SupportedRequestTypes
        {
            get
            {
                // The runtime routes requests to this handler using this list.
                return new[]
                {
                    typeof(SybeVoRequest),typeof(SybeVoTransactionInsertRequest),typeof(SybeVoGetPriceRequest)
                };
            }
        }

        /// <summary>
        /// Executes the workflow represented by the specified request.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>The response.</returns>
        public async Task<Microsoft.Dynamics.Commerce.Runtime.Messages.Response> Execute(Request request)
        {
            // The null guard runs before the type switch, so a null request raises an argument
            // error rather than NotSupportedException.
            ThrowIf.Null(request, "request");

            // The type patterns are tested in order, and each case awaits its handler and returns.
            // Only a request of none of the three types reaches the throw below.
            switch (request)
            {
                case SybeVoRequest getEventIdRequest:
                    return await getEventId(getEventIdRequest).ConfigureAwait(false);
                case SybeVoTransactionInsertRequest insertEventRegTransRequest:
                    return await insertEventTransaction(insertEventRegTransRequest).ConfigureAwait(false);
                case SybeVoGetPriceRequest getPriceRequest:
                    return await getPricebyEventId(getPriceRequest).ConfigureAwait(false);
            }
            throw new System.NotSupportedException(string.Format("Request '{0}' is not supported.", request.GetType()));
        }


        /// <summary>
        /// SQL View Query : GET EventId
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>The response.</returns>
        public async Task<Response> getEventId(SybeVoRequest request)
        {
            ThrowIf.Null(request, "request");


            string offerid = "";
            // This starts from all records. When the caller sent no settings, paging is narrowed
            // to PagingInfo(1), a one-row page. With events E2 and E1 both matching, the ascending
            // EVENTID order makes E1 the row returned.
            var queryResultSettings = QueryResultSettings.AllRecords;

            if (request.QueryResultSettings != null)
                queryResultSettings = request.QueryResultSettings;
            else
                queryResultSettings.Paging = new PagingInfo(1);


            offerid = request.offerIdData;

            // The branch is chosen by exact comparison with "". An empty event id with a non-empty
            // offer id filters by OFFERID, and both empty drops the offer filter. Any other event
            // id, null included, takes the event-id branch, and a null offer id counts as
            // non-empty.
            if (request.eventIdData == "")
            {
                if (offerid != "")
                {
                    using (var databaseContext = new DatabaseContext(request.RequestContext))
                    {
                        // The date window keeps rows whose EffectiveDate is on or before today and
                        // whose ExpirationDate is on or after it, so a row that expires today
                        // still matches.
                        var query = new SqlPagedQuery(queryResultSettings)
                        {
                            DatabaseSchema = "ext",
                            Select = new ColumnSet("EVENTID", "EVENTNAME", "PRICE", "ISPURCHASEPRODUCT"),
                            Distinct = true,
                            From = "SybeVoDetailProductsView",
                            Where = "RETAILCHANNELID = @retailchannelid and ITEMID = @itemid and Status = @status and EffectiveDate <= @today and ExpirationDate >= @today and DATAAREAID = @dataareaid and INFOCODE = @infocode and OFFERID = @offerid",
                            OrderBy = "EVENTID"

                        };

                        // Get channel ID
                        query.Parameters["@retailchannelid"] = request.RequestContext.GetDeviceConfiguration().StoreNumber;
                        query.Parameters["@itemid"] = request.itemIdData;

                        // Get status
                        query.Parameters["@status"] = true;

                        // Get todays date
                        query.Parameters["@today"] = request.RequestContext.GetNowInChannelTimeZone().Date;

                        // Get dataareaid
                        query.Parameters["@dataareaid"] = request.RequestContext.GetChannelConfiguration().InventLocationDataAreaId;
               
                        // Get infocode
                        query.Parameters["@infocode"] = true;

                        // Get Offer ID
                        query.Parameters["@offerid"] = offerid;

                        // ReadEntityAsync returns a PagedResult of header entities, and
                        // SybeVoResponse carries it back unchanged.
                        var queryResults = await databaseContext.ReadEntityAsync<SybeVoHeaderEntity>(query).ConfigureAwait(false);

                        // Create a response
                        return new SybeVoResponse(queryResults);
                    }
                }
                else
                {
                    using (var databaseContext = new DatabaseContext(request.RequestContext))
                    {
                        // DISTINCT over the four selected columns merges rows that differ only in
                        // columns not selected, such as several offers for the same event.
                        var query = new SqlPagedQuery(queryResultSettings)
                        {
                            DatabaseSchema = "ext",
                            Select = new ColumnSet("EVENTID", "EVENTNAME", "PRICE", "ISPURCHASEPRODUCT"),
                            Distinct = true,
                            From = "SybeVoDetailProductsView",
                            Where = "RETAILCHANNELID = @retailchannelid and ITEMID = @itemid and Status = @status and EffectiveDate <= @today and ExpirationDate >= @today and DATAAREAID = @dataareaid and INFOCODE = @infocode",
                            OrderBy = "EVENTID"                            
                        };

                        // Get channel ID
                        query.Parameters["@retailchannelid"] = request.RequestContext.GetDeviceConfiguration().StoreNumber;
                        query.Parameters["@itemid"] = request.itemIdData;

                        // Get status
                        query.Parameters["@status"] = true;

                        // Get todays date
                        query.Parameters["@today"] = request.RequestContext.GetNowInChannelTimeZone().Date;

                        // Get dataareaid
                        query.Parameters["@dataareaid"] = request.RequestContext.GetChannelConfiguration().InventLocationDataAreaId;

                        //Get infocode
                        query.Parameters["@infocode"] = true;

                        var queryResults = await databaseContext.ReadEntityAsync<SybeVoHeaderEntity>(query).ConfigureAwait(false);

                        // Create a response
                        return new SybeVoResponse(queryResults);
                    }
                }
            } else
            {
                using (var databaseContext = new DatabaseContext(request.RequestContext))
                {
                    // Unlike the other two branches, this filter has no EffectiveDate or
                    // ExpirationDate condition, so an event id matches rows whatever their dates,
                    // and @today is not bound here.
                    var query = new SqlPagedQuery(queryResultSettings)
                    {
                        DatabaseSchema = "ext",
                        Select = new ColumnSet("EVENTID", "EVENTNAME", "PRICE", "ISPURCHASEPRODUCT", "ISPURCHASEPRODUCT"),
                        Distinct = true,
                        From = "SybeVoDetailProductsView",
                        Where = "RETAILCHANNELID = @retailchannelid and ITEMID = @itemid and Status = @status and DATAAREAID = @dataareaid and INFOCODE = @infocode and EVENTID = @eventid",
                        OrderBy = "EVENTID"
                    };

                    // Get channel ID
                    query.Parameters["@retailchannelid"] = request.RequestContext.GetDeviceConfiguration().StoreNumber;
                    query.Parameters["@itemid"] = request.itemIdData;

                    // Get status
                    query.Parameters["@status"] = true;

                    // Get dataareaid
                    query.Parameters["@dataareaid"] = request.RequestContext.GetChannelConfiguration().InventLocationDataAreaId;

                    //Get infocode
                    query.Parameters["@infocode"] = true;

                    //Get Event ID
                    query.Parameters["@eventid"] = request.eventIdData;


                    // Results map into SybeVoHeaderEntity, the same type used by the other two
                    // branches, so callers see one response shape whichever branch ran.
                    var queryResults = await databaseContext.ReadEntityAsync<SybeVoHeaderEntity>(query).ConfigureAwait(false);

                    // Create a response
                    return new SybeVoResponse(queryResults);
                }
            }

        }

        /// <summary>
        /// SQL Stored Procedure Query : Insert into event registration
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>The response.</returns>
        public async Task<Response> insertEventTransaction(SybeVoTransactionInsertRequest request)
        {
            ThrowIf.Null(request, "request");
            // eventIdData is required; the other request fields pass through as they are, null
            // included.
            ThrowIf.Null(request.eventIdData, "eventIdData");
            

            // This entity is created empty and returned as is; nothing from the insert is written
            // back into it.
            var eventRegistrationTransEntities = new SybeVoTransactionEntity();

            Random rand = Random.Shared;
            string myValueId = "";

            var queryResultSettings = QueryResultSettings.SingleRecord;
            queryResultSettings.Paging = new PagingInfo(1);


            // 2023/03/17: Check Customer 
            if (request.custIdData != "")
            {
                // The customer lookup runs as a realtime extension call with the customer id as
                // its only argument, before the database context is opened. An empty customer id
                // skips it, but null does not.
                var extensionRequest = new InvokeExtensionMethodRealtimeRequest("searchCustomerbyAccountnum", new[] { request.custIdData });
                var response = await request.RequestContext.ExecuteAsync<InvokeExtensionMethodRealtimeResponse>(extensionRequest).ConfigureAwait(false);
                ReadOnlyCollection<object> results = response.Result;
                // The second element of the result collection is taken as the value id and
                // converted to text. When the lookup is skipped, @myvalueid is bound as "".
                myValueId = System.Convert.ToString(results[1]);
            }

            using (var databaseContext = new DatabaseContext(request.RequestContext))
            {
                var parametersTrans = new ParameterSet();
                // @recid is a 64-bit random record id from the shared generator.
                parametersTrans["@recid"] = rand.NextInt64(1, long.MaxValue);
                // Store number and terminal id come from the device configuration, so the inserted
                // row records the device that sent the request.
                parametersTrans["@store"] = request.RequestContext.GetDeviceConfiguration().StoreNumber;
                parametersTrans["@terminalid"] = request.RequestContext.GetDeviceConfiguration().TerminalId;
                parametersTrans["@transactionid"] = request.transactionIdData;
                parametersTrans["@receiptid"] = request.receiptIdData;
                // The line number is always written as 0, whatever lines the transaction has.
                parametersTrans["@linenum"] = 0;
                parametersTrans["@itemid"] = request.itemIdData;
                // The quantity text is converted here: "3" binds as 3 and null as 0. Text that is
                // not numeric, such as "2.5", throws FormatException before the procedure runs.
                parametersTrans["@qty"] = System.Convert.ToInt32(request.qtyData);
                parametersTrans["@eventid"] = request.eventIdData;
                parametersTrans["@custname"] = request.custNameData;
                parametersTrans["@custphone"] = request.custPhoneData;
                parametersTrans["@custemail"] = request.custEmailData;
                parametersTrans["@myvalueid"] = myValueId;
                // @rowversion is drawn from the same shared generator.
                parametersTrans["@rowversion"] = rand.Next(1, 999999);
                parametersTrans["@dataareaid"] = request.RequestContext.GetChannelConfiguration().InventLocationDataAreaId;

                // The procedure runs once as a non-query and its result is not checked. A database
                // exception propagates to the caller of Execute.
                await databaseContext.ExecuteStoredProcedureNonQueryAsync("ext.SYBEVOTRANSACTIONINSERT", parametersTrans, null).ConfigureAwait(false);
            }

            return new SybeVoTransactionInsertResponse(eventRegistrationTransEntities);
        }

        /// <summary>
        /// SQL View Query : GET Price by a specific event ID
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>The response.</returns>
        public async Task<Response> getPricebyEventId(SybeVoGetPriceRequest request)
        {
            ThrowIf.Null(request, "request");

            // This uses the same settings fallback as getEventId: without caller settings, the
            // price read is limited to a one-row page.
            var queryResultSettings = QueryResultSettings.AllRecords;

            if (request.QueryResultSettings != null)
                queryResultSettings = request.QueryResultSettings;
            else
                queryResultSettings.Paging = new PagingInfo(1);

            using (var databaseContext = new DatabaseContext(request.RequestContext))
            {
                 // Selecting ITEMID lets each SybeVoPriceEntity carry its item. Unlike the
                 // event-id branch of getEventId, this filter does apply the date window.
                 var query = new SqlPagedQuery(queryResultSettings)
                 {
                     DatabaseSchema = "ext",
                     Select = new ColumnSet("EVENTID", "EVENTNAME", "PRICE", "ITEMID"),
                     Distinct = true,
                     From = "SybeVoDetailProductsView",
                            Where = "RETAILCHANNELID = @retailchannelid and ITEMID = @itemid and Status = @status and EffectiveDate <= @today and ExpirationDate >= @today and DATAAREAID = @dataareaid and INFOCODE = @infocode and EVENTID = @eventid",
                     OrderBy = "EVENTID"
                 };

                // Get channel ID
                query.Parameters["@retailchannelid"] = request.RequestContext.GetDeviceConfiguration().StoreNumber;
                query.Parameters["@itemid"] = request.itemIdData;

                // Get status
                query.Parameters["@status"] = true;

                // Get todays date
                query.Parameters["@today"] = request.RequestContext.GetNowInChannelTimeZone().Date;

                // Get dataareaid
                query.Parameters["@dataareaid"] = request.RequestContext.GetChannelConfiguration().InventLocationDataAreaId;

                 //Get infocode
                 query.Parameters["@infocode"] = true;

                 //Get EventId
                 query.Parameters["@eventid"] = request.eventIdData;


                 // Rows map into SybeVoPriceEntity, whose Price getter converts the stored value
                 // with Convert.ToDecimal. The page is then wrapped in SybeVoGetPriceResponse.
                 var queryResults = await databaseContext.ReadEntityAsync<SybeVoPriceEntity>(query).ConfigureAwait(false);

                 // Create a response
                 return new SybeVoGetPriceResponse(queryResults);
            }
        }
    }

}
