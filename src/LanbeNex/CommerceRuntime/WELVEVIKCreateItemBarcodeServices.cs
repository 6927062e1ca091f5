/*
 * Handles the five item-barcode request types by reading and writing barcode data through the
 * request's DatabaseContext. Execute dispatches on the exact runtime type to one private method
 * per request. Create and bulk create call the [ext].WELVEVIKCreateItemBarcodeInsert stored
 * procedure with a random record id and fixed flag values. Find, delete and update first look up
 * AX.INVENTITEMBARCODE by barcode value, and delete and update call their stored procedure only
 * when that lookup returns a row. Find answers with an ItemBarcode, while the write paths answer
 * with status text.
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
using DataTable = System.Data.DataTable;
using Microsoft.Dynamics.Commerce.Runtime.Hosting.Contracts;

namespace LanbeNex.CommerceRuntime

{
    /// <summary>
    /// The service to create barcode.
    /// </summary>
    internal class WELVEVIKCreateItemBarcodeServices : IRequestHandlerAsync
    {
        /// <summary>
        /// Gets the collection of supported request types by this handler.
        /// </summary>
        public IEnumerable<Type> SupportedRequestTypes
        {
            get
            {
                // This list must stay in step with the if-chain in Execute: a type listed here but
                // not tested there would be routed to this handler and then rejected with
                // NotSupportedException.
                return new[]
                {
                            typeof(WELVEVIKCreateItemBarcodeRequest), typeof(WELVEVIKFindItemBarcodeRequest),
                            typeof(WELVEVIKCreateBulkItemBarcodeRequest), typeof(WELVEVIKDeleteItemBarcodeRequest),
                            typeof(WELVEVIKUpdateItemBarcodeRequest)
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

            // Dispatch compares exact types, so the order of the branches does not matter and
            // derived request types are not accepted.
            Type reqType = request.GetType();
            if (reqType == typeof(WELVEVIKCreateItemBarcodeRequest))
            {
                return await this.createBarcode((WELVEVIKCreateItemBarcodeRequest)request);
            }
            else if (reqType == typeof(WELVEVIKFindItemBarcodeRequest))
            {
                return await this.findItemBarcode((WELVEVIKFindItemBarcodeRequest)request);
            }
            else if (reqType == typeof(WELVEVIKCreateBulkItemBarcodeRequest))
            {
                return await this.createBulkBarcode((WELVEVIKCreateBulkItemBarcodeRequest)request);
            }
            else if (reqType == typeof(WELVEVIKDeleteItemBarcodeRequest))
            {
                return await this.deleteItemBarcode((WELVEVIKDeleteItemBarcodeRequest)request);
            }
            else if (reqType == typeof(WELVEVIKUpdateItemBarcodeRequest))
            {
                return await this.updateItemBarcode((WELVEVIKUpdateItemBarcodeRequest)request);
            }
            else
            {
                string message = string.Format(CultureInfo.InvariantCulture, "Request '{0}' is not supported.", reqType);
                throw new NotSupportedException(message);
            }
        }

        /// <summary>
        /// Create barcode.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>The response.</returns>
        private async Task<Response> createBarcode(WELVEVIKCreateItemBarcodeRequest request)
        {
            ThrowIf.Null(request, "request");
            Random rand = new Random();
            // The upper bound of Random.Next is exclusive, so ids fall in 1 to 999998; the same
            // value goes into the returned ItemBarcode and into @recid, so both carry one record
            // id.
            int recId = rand.Next(1, 999999);
            // This object is built before the write and returned as it is, so the response
            // reflects the request values rather than anything the stored procedure may store.
            ItemBarcode itemBarcode = new ItemBarcode()
            {
                ItemId = request.ItemId,
                BarcodeSetupId = request.BarcodeSetupid,
                ItemBarcodeValue = request.ItemBarCode,
                UnitId = request.UnitID,
                Description = request.ItemBarCode,
                RecordId = recId
            };

            //write to table
            using (DatabaseContext databaseContext = new DatabaseContext(request.RequestContext))
            {
                ParameterSet parameters = new ParameterSet();
                parameters["@recid"] = recId;
                parameters["@barcodeSetupid"] = request.BarcodeSetupid;
                parameters["@Description"] = request.BarcodeSetupid;
                // The inventory dimension, quantity and flag values are constants, identical in
                // the bulk path, so every barcode created by this handler gets the same dimension,
                // zero quantity and flags set to 1.
                parameters["@inventdim"] = "AllBlank";
                parameters["@itembarcode"] = request.ItemBarCode;
                parameters["@itemid"] = request.ItemId;
                parameters["@qty"] = 0;
                parameters["@reatilshowitem"] = 1;
                parameters["@retailvalriantid"] = "";
                parameters["@unitid"] = request.UnitID;
                parameters["@useforinput"] = 1;
                parameters["@useforprinting"] = 1;
                // The data area comes from the inventory location in the channel configuration,
                // not from the request, so the caller cannot choose where the row is written.
                parameters["@dataareaid"] = request.RequestContext.GetChannelConfiguration().InventLocationDataAreaId;
                // The insert runs inside the using block, so the context is disposed afterwards;
                // an exception from the procedure propagates and no response is built.
                await databaseContext.ExecuteStoredProcedureNonQueryAsync("[ext].WELVEVIKCreateItemBarcodeInsert", parameters).ConfigureAwait(false);
            }
            return new WELVEVIKCreateItemBarcodeResponse(itemBarcode);
        }

        /// <summary>
        /// Inserts each entity of the request through the same stored procedure as createBarcode,
        /// one call per item in collection order, all on one DatabaseContext.
        /// </summary>
        private async Task<Response> createBulkBarcode(WELVEVIKCreateBulkItemBarcodeRequest request)
        {
            ThrowIf.Null(request, "request");
            // One Random instance serves the whole loop, so each item draws its own id from the
            // same sequence.
            Random rand = new Random();

            //write to table
            using (DatabaseContext databaseContext = new DatabaseContext(request.RequestContext))
            {
                // Items are written one by one; if a call throws, the loop stops and later items
                // are not attempted.
                foreach (WELVEVIKItemBarcodeEntity itemBarcode in request.ItemBarcodes)
                {
                    ParameterSet parameters = new ParameterSet();
                    parameters["@recid"] = rand.Next(1, 999999);
                    parameters["@barcodeSetupid"] = itemBarcode.barcodeSetupid;
                    parameters["@Description"] = itemBarcode.barcodeSetupid;
                    parameters["@inventdim"] = "AllBlank";
                    parameters["@itembarcode"] = itemBarcode.itemBarCode;
                    parameters["@itemid"] = itemBarcode.itemId;
                    parameters["@qty"] = 0;
                    parameters["@reatilshowitem"] = 1;
                    parameters["@retailvalriantid"] = "";
                    parameters["@unitid"] = itemBarcode.unitID;
                    parameters["@useforinput"] = 1;
                    parameters["@useforprinting"] = 1;
                    // The data area is looked up again for each item, from the channel
                    // configuration of the one request context.
                    parameters["@dataareaid"] = request.RequestContext.GetChannelConfiguration().InventLocationDataAreaId;
                    await databaseContext.ExecuteStoredProcedureNonQueryAsync("[ext].WELVEVIKCreateItemBarcodeInsert", parameters).ConfigureAwait(false);
                }
            }
            // A fixed status string is returned whatever the number of items, including zero.
            return new WELVEVIKCreateBulkItemBarcodeResponse("Ok behasil");
        }

        /// <summary>
        /// Looks up one AX.INVENTITEMBARCODE row by exact barcode value; when several rows match,
        /// the ITEMID order decides which one comes first.
        /// </summary>
        private async Task<Response> findItemBarcode(WELVEVIKFindItemBarcodeRequest request)
        {
            //base query to return result
            QueryResultSettings queryResultSettings = QueryResultSettings.SingleRecord;
            // A page size of one bounds the read to a single record, so only Results[0] can exist
            // when anything matches.
            queryResultSettings.Paging = new PagingInfo(1);
            // This default is returned on a miss; its Description is set to a not-found text
            // below, while its other fields keep their defaults.
            ItemBarcode itemBarcode = new ItemBarcode();

            using (DatabaseContext databaseContext = new DatabaseContext(request.RequestContext))
            {
                //create query
                Microsoft.Dynamics.Commerce.Runtime.Data.SqlPagedQuery query = new Microsoft.Dynamics.Commerce.Runtime.Data.SqlPagedQuery(queryResultSettings)
                {
                    DatabaseSchema = "AX",
                    Select = new ColumnSet(
                            "BARCODESETUPID", "DESCRIPTION", "ITEMBARCODE", 
                            "ITEMID", "UNITID", "USEFORINPUT", "USEFORPRINTING"
                        ),
                    From = "INVENTITEMBARCODE",
                    OrderBy = "ITEMID",
                    Where = "ITEMBARCODE = @itembarcode"
                };
                // The barcode is bound as a parameter, so its text is not spliced into the SQL.
                query.Parameters["@itembarcode"] = request.ItemBarCode;

                PagedResult<Microsoft.Dynamics.Commerce.Runtime.DataModel.ItemBarcode> queryResults = await databaseContext
                                                                .ReadEntityAsync<Microsoft.Dynamics.Commerce.Runtime.DataModel.ItemBarcode>(query)
                                                                .ConfigureAwait(false);

                // A found row is returned whole; a miss is signalled only through Description, so
                // callers cannot tell it apart from a real row by checking for null.
                if (queryResults.Results.Count != 0) { 
                    itemBarcode = queryResults.Results[0];
                } else
                    itemBarcode.Description = "Data not found";
            }

            return new WELVEVIKFindItemBarcodeResponse(itemBarcode);
        }

        /// <summary>
        /// Deletes a barcode only after confirming that it exists, and reports the outcome as text
        /// instead of throwing for a missing barcode.
        /// </summary>
        private async Task<Response> deleteItemBarcode(WELVEVIKDeleteItemBarcodeRequest request)
        {
            string retMessg="failed";
            //base query to return result
            QueryResultSettings queryResultSettings = QueryResultSettings.SingleRecord;
            queryResultSettings.Paging = new PagingInfo(1);

            using (DatabaseContext databaseContext = new DatabaseContext(request.RequestContext))
            {
                //create query
                Microsoft.Dynamics.Commerce.Runtime.Data.SqlPagedQuery query = new Microsoft.Dynamics.Commerce.Runtime.Data.SqlPagedQuery(queryResultSettings)
                {
                    DatabaseSchema = "AX",
                    Select = new ColumnSet(
                            "BARCODESETUPID", "DESCRIPTION", "ITEMBARCODE",
                            "ITEMID", "UNITID", "USEFORINPUT", "USEFORPRINTING"
                        ),
                    From = "INVENTITEMBARCODE",
                    OrderBy = "ITEMID",
                    Where = "ITEMBARCODE = @itembarcode"
                };
                // The lookup query is the same as in the find and update paths, column set
                // included, but only the row count is used here.
                query.Parameters["@itembarcode"] = request.ItemBarCode;

                PagedResult<Microsoft.Dynamics.Commerce.Runtime.DataModel.ItemBarcode> queryResults = await databaseContext
                                                                .ReadEntityAsync<Microsoft.Dynamics.Commerce.Runtime.DataModel.ItemBarcode>(query)
                                                                .ConfigureAwait(false);

                //check exist, then delete
                if (queryResults.Results.Count != 0)
                {
                    ParameterSet parameters = new ParameterSet();
                    parameters["@itembarcode"] = request.ItemBarCode;
                    // The existence check and the delete run as two separate calls on the same
                    // context; the procedure receives only the barcode value.
                    await databaseContext.ExecuteStoredProcedureNonQueryAsync("[ext].WELVEVIKDeleteItemBarcode", parameters).ConfigureAwait(false);
                    // For barcode 12345, the text reads "delete success for item barcode 12345";
                    // it is formatted with the current culture because no provider is given.
                    retMessg = string.Format("delete success for item barcode {0}", request.ItemBarCode);
                } else
                {
                    retMessg = string.Format("item barcode {0} not found", request.ItemBarCode);
                }
            }

            return new WELVEVIKDeleteItemBarcodeResponse(retMessg);
        }

        /// <summary>
        /// Follows the same check-then-call pattern as deleteItemBarcode: the lookup uses the
        /// current barcode, and only on a hit is the update procedure called with both the old and
        /// new values.
        /// </summary>
        private async Task<Response> updateItemBarcode(WELVEVIKUpdateItemBarcodeRequest request)
        {
            string retMessg = "failed";
            //base query to return result
            QueryResultSettings queryResultSettings = QueryResultSettings.SingleRecord;
            queryResultSettings.Paging = new PagingInfo(1);

            using (DatabaseContext databaseContext = new DatabaseContext(request.RequestContext))
            {
                //create query
                Microsoft.Dynamics.Commerce.Runtime.Data.SqlPagedQuery query = new Microsoft.Dynamics.Commerce.Runtime.Data.SqlPagedQuery(queryResultSettings)
                {
                    DatabaseSchema = "AX",
                    Select = new ColumnSet(
                            "BARCODESETUPID", "DESCRIPTION", "ITEMBARCODE",
                            "ITEMID", "UNITID", "USEFORINPUT", "USEFORPRINTING"
                        ),
                    From = "INVENTITEMBARCODE",
                    OrderBy = "ITEMID",
                    Where = "ITEMBARCODE = @itembarcode"
                };
                query.Parameters["@itembarcode"] = request.ItemBarCode;

                PagedResult<Microsoft.Dynamics.Commerce.Runtime.DataModel.ItemBarcode> queryResults = await databaseContext
                                                                .ReadEntityAsync<Microsoft.Dynamics.Commerce.Runtime.DataModel.ItemBarcode>(query)
                                                                .ConfigureAwait(false);

                if (queryResults.Results.Count != 0)
                {
                    ParameterSet parameters = new ParameterSet();
                    parameters["@itembarcode"] = request.ItemBarCode;
                    parameters["@newItembarcode"] = request.NewItemBarCode;
                    await databaseContext.ExecuteStoredProcedureNonQueryAsync("[ext].WELVEVIKUpdateItemBarcode", parameters).ConfigureAwait(false);
                    // The message names the old barcode, not the new one.
                    retMessg = string.Format("update success for item barcode {0}", request.ItemBarCode);
                }
                else
                {
                    // A missing barcode produces a not-found message and no procedure call, the
                    // same form of text as in the delete path.
                    retMessg = string.Format("item barcode {0} not found", request.ItemBarCode);
                }
            }

            return new WELVEVIKUpdateItemBarcodeResponse(retMessg);
        }
    }
}
