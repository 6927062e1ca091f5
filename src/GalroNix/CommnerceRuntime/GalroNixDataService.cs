/*
 * Serves a set of custom Commerce Runtime requests for MyValue loyalty members and for custom
 * receipt fields. Execute routes each request by its exact type to a private handler. Handlers
 * take one of three paths: headquarters extension methods called through
 * InvokeExtensionMethodRealtimeRequest, whose positional results are read by index; reads and
 * stored procedures in the channel database through DatabaseContext; or the MyValue HTTP API
 * reached with HttpWebRequest. API calls need the client id, secret and URLs that getParameters
 * reads from GalroNixSetup, and each call is signed with the SHA-256 hex digest built by
 * CreateSign. Earning points calls the API only on a master database connection; otherwise the
 * earn is queued in local tables through stored procedures.
 */
using System;
using System.Net;
using System.IO;
using System.Threading.Tasks;
using System.Text;
using System.Security.Cryptography;
using System.Diagnostics.CodeAnalysis;
using GalroNix.CommnerceRuntime;
using LanbeNex.CommerceRuntime;
using Newtonsoft.Json;
using Microsoft.Dynamics.Commerce.Runtime;
using Microsoft.Dynamics.Commerce.Runtime.Data;
using Microsoft.Dynamics.Commerce.Runtime.DataModel;
using Microsoft.Dynamics.Commerce.Runtime.Messages;
using Microsoft.Dynamics.Commerce.Runtime.DataServices.Messages;
using Microsoft.Dynamics.Commerce.Runtime.Services.Messages;
using Microsoft.Dynamics.Commerce.Runtime.RealtimeServices.Messages;

namespace GalroNix.CommnerceRuntime
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Reflection;
    using System.Threading.Tasks;
    using Microsoft.Dynamics.Commerce.Runtime;
    using Microsoft.Dynamics.Commerce.Runtime.Data;
    using Microsoft.Dynamics.Commerce.Runtime.DataModel;
    using Microsoft.Dynamics.Commerce.Runtime.Messages;
    using Microsoft.Dynamics.Commerce.Runtime.DataServices.Messages;
    using Microsoft.Dynamics.Commerce.Runtime.Services.Messages;
    using Microsoft.Dynamics.Commerce.Runtime.RealtimeServices;
    using Microsoft.Dynamics.Commerce.Runtime.RealtimeServices.Messages;
    using System.Collections.ObjectModel;

    /// <summary>
    /// Provides methods to perform CRUD operations on data entities.
    /// </summary>
    internal class GalroNixDataService : IRequestHandlerAsync, ISupportedTypesAware
    {
        /// <summary>
        /// These constant values are the custom receipt field names that
        /// GetCustomReceiptFieldForSalesTransactionReceipts switches on. BKP, DTP and DPPOTHER also
        /// serve as column names in the KRECOMMERCESETUP queries, so changing their values changes
        /// both the receipt field keys and the selected columns.
        /// </summary>
        public const string SALERETURNTXT = "SALERETURNTXT";
        public const string MYVALUE = "MYVALUE";
        public const string MYVALUEEARNPOINT = "MYVALUEEARNPOINT";
        public const string BKP = "BKP";
        public const string BEBASPPN = "BEBASPPN";
        public const string KREITEMCOMMENT = "KREITEMCOMMENT";
        public const string DPP = "DPP";
        public const string PPN = "PPN";
        public const string DTP = "DTP";
        public const string REPRINTRECEIPT = "REPRINTRECEIPT";
        public const string REASONCODE = "REASONCODE";
        public const string INFOCODE = "INFOCODE";
        /// <summary>
        /// The receipt layout must use the field name SUBTOTALCUSTOM, which is this constant's
        /// value, not its name.
        /// </summary>
        public const string SUBTOTAL = "SUBTOTALCUSTOM";
        /// <summary>
        /// Prefix placed before every money value that the receipt switch formats with "N".
        /// </summary>
        public const string Idr = "Rp";
        public const string DPPOTHER = "DPPOTHER";
        /// <summary>
        /// Request types the runtime routes to this handler. Each type listed here is checked by a
        /// branch in Execute, and a listed type without a branch would reach the
        /// NotSupportedException at the end of Execute.
        /// </summary>
        public IEnumerable<Type> SupportedRequestTypes
        {
            get
            {
                return new[]
                {
                    typeof(GalroNixSearchMyValueRequest),
                    typeof(GalroNixGetMyValueRequest),
                    typeof(GalroNixCreateCustomerRequest),
                    typeof(GalroNixEarningPointRequest),
                    typeof(GalroNixGetCustomerRequest),
                    typeof(GalroNixReturnPointRequest),
                    typeof(GalroNixUpdateMyValueRequest),
                    typeof(GalroNixCheckCustomerRequest),
                    typeof(GalroNixGetDownPaymentCustOrderRequest),
                    typeof(GalroNixSearchCustByMyValueIdRequest),
                    typeof(GalroNixInsertPointRequest),
                    typeof(GalroNixPopulateDataEarningPointRequest),
                    typeof(GalroNixUpdateCartRequest)

                };
            }
        }

        /// <summary>
        /// Executes the workflow represented by the specified request.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>A response message.</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1" /* request */, Justification = "Method made asynchronous.")]
        public async Task<Response> Execute(Request request)
        {
            // A null request is rejected here, before GetType is called on it.
            if (request == null)
            {
                throw new ArgumentNullException("request");
            }

            Type reqType = request.GetType();

            // Matching uses == on the runtime type, so a class derived from one of these request
            // types matches no branch and ends in NotSupportedException. The first match returns
            // at once.
            if (reqType == typeof(GalroNixSearchMyValueRequest))
            {
                return await this.SearchMyValueData((GalroNixSearchMyValueRequest)request);
            }

            if (reqType == typeof(GalroNixGetMyValueRequest))
            {
                return await this.GetMyValue((GalroNixGetMyValueRequest)request);
            }
            if (reqType == typeof(GalroNixCreateCustomerRequest))
            {
                return await this.CreateMyValueData((GalroNixCreateCustomerRequest)request);
            }
            if (reqType == typeof(GalroNixEarningPointRequest))
            {
                return await this.EarningPointMyValueData((GalroNixEarningPointRequest)request).ConfigureAwait(false);
            }
            if (reqType == typeof(GalroNixGetCustomerRequest))
            {
                return await this.GetMyValueData((GalroNixGetCustomerRequest)request);
            }
            if (reqType == typeof(GalroNixReturnPointRequest))
            {
                return await this.ReturnPointMyValueData((GalroNixReturnPointRequest)request);
            }
            if (reqType == typeof(GalroNixUpdateMyValueRequest))
            {
                return await this.UpdateValueData((GalroNixUpdateMyValueRequest)request);
            }
            if (reqType == typeof(GalroNixCheckCustomerRequest))
            {
                return await this.CheckCustomerMyValue((GalroNixCheckCustomerRequest)request);
            }
            if (reqType == typeof(GalroNixGetDownPaymentCustOrderRequest))
            {
                return await this.GetInvoiceAmount((GalroNixGetDownPaymentCustOrderRequest)request).ConfigureAwait(false);
            }
            if (reqType == typeof(GalroNixSearchCustByMyValueIdRequest))
            {
                return await this.CheckCustByMyvalueId((GalroNixSearchCustByMyValueIdRequest)request).ConfigureAwait(false);
            }
            // Inserting a point produces no data of its own, so the response only echoes the
            // transaction id. insertMyValuePoint waits seven seconds after the headquarters call,
            // so this request takes at least that long to answer.
            if (reqType == typeof(GalroNixInsertPointRequest))
            {
                var insertPointRequest = (GalroNixInsertPointRequest)request;
                await this.insertMyValuePoint(insertPointRequest, insertPointRequest.TransId, insertPointRequest.ValueID, insertPointRequest.Point).ConfigureAwait(false);
                return new GalroNixInsertPointResponse(insertPointRequest.TransId);
            }
            if (reqType == typeof(GalroNixPopulateDataEarningPointRequest))
            {
                return await this.PopulateEarningPointMyValueData((GalroNixPopulateDataEarningPointRequest)request);
            }
            if (reqType == typeof(GalroNixUpdateCartRequest))
            {
                return await this.UpdateCartMyValue((GalroNixUpdateCartRequest)request);
            }
            // Each receipt-field request names one custom field, so a receipt with several custom
            // fields means several calls to that method, each repeating its setup read and any
            // headquarters lookups.
            if (reqType == typeof(GetSalesTransactionCustomReceiptFieldServiceRequest))
            {
                return await this.GetCustomReceiptFieldForSalesTransactionReceipts((GetSalesTransactionCustomReceiptFieldServiceRequest)request).ConfigureAwait(false);
            }
            // Any other type ends here, with the type named in the message under the invariant
            // culture.
            string message = string.Format(CultureInfo.InvariantCulture, "Request '{0}' is not supported.", reqType);
            throw new NotSupportedException(message);
        }


        private async Task<Response> saveTransactionExt(SaveSalesTransactionDataRequest request)
        {
            ThrowIf.Null(request, "request");
            // Adds an integer extension property keyed "Point" with the value 10000 to the
            // transaction before the transaction is wrapped in the response.
            CommerceProperty commercePro = new CommerceProperty
            {
                Key = "Point",
                Value = { IntegerValue = 10000 }
            };

            request.SalesTransaction.ExtensionProperties.Add(commercePro);

            /* Menghitung ulang total transaksi */
            var calculateSalesTransactionServiceRequest = new CalculateSalesTransactionServiceRequest(request.SalesTransaction, CalculationModes.Totals);
            return new CalculateSalesTransactionServiceResponse(calculateSalesTransactionServiceRequest.Transaction);

        }
        /// <summary>
        /// Fetches down-payment figures for a customer order invoice from headquarters and returns
        /// them together in one GalroNixInvoiceEntity.
        /// </summary>
        private async Task<Response> GetInvoiceAmount(GalroNixGetDownPaymentCustOrderRequest request)
        {
            ThrowIf.Null(request, "request");
            ThrowIf.Null(request.InvoiceId, "InvoiceId");
            GalroNixInvoiceEntity invoiceEntity = new GalroNixInvoiceEntity();

            // The headquarters method takes the invoice id as its only argument and answers with a
            // positional list. The order of that list is the contract, so the index reads below
            // must follow it.
            InvokeExtensionMethodRealtimeRequest extensionRequest = new InvokeExtensionMethodRealtimeRequest(
              "WELVEVIKGetDownPaymentCustOrder", new[] { request.InvoiceId }
              );


            InvokeExtensionMethodRealtimeResponse response = await request.RequestContext.ExecuteAsync<InvokeExtensionMethodRealtimeResponse>(extensionRequest).ConfigureAwait(false);
            ReadOnlyCollection<object> results = response.Result;

            // Indexes 0 to 4 map to invoice id, quantity, invoice amount, contribution margin and
            // contribution ratio. Fewer than five results throws ArgumentOutOfRangeException, and
            // Convert turns a null entry into an empty string or 0.
            invoiceEntity.InvoiceId = Convert.ToString(results[0]);
            invoiceEntity.Qty = Convert.ToDecimal(results[1]);
            invoiceEntity.InvoiceAmount = Convert.ToDecimal(results[2]);
            invoiceEntity.ContributionMargin = Convert.ToDecimal(results[3]);
            invoiceEntity.ContributionRatio = Convert.ToDecimal(results[4]);

            return new GalroNixGetDownPaymentCustOrderResponse(invoiceEntity);
        }

        private async Task<Response> CheckCustomerMyValue(GalroNixCheckCustomerRequest request)
        {
            ThrowIf.Null(request, "request");
            GalroNixEntity valueEntity = new GalroNixEntity();

            // Passes the customer account id to headquarters and returns only the first result, as
            // the entity's Error text. No other field of the entity is filled.
            InvokeExtensionMethodRealtimeRequest extensionRequest = new InvokeExtensionMethodRealtimeRequest(
              "WELVEVIKSearchCustomerMyValue", new[] { request.AccountId }
              );


            InvokeExtensionMethodRealtimeResponse response = await request.RequestContext.ExecuteAsync<InvokeExtensionMethodRealtimeResponse>(extensionRequest).ConfigureAwait(false);
            ReadOnlyCollection<object> results = response.Result;

            valueEntity.Error = Convert.ToString(results[0]);


            return new GalroNixCheckCustomerResponse(valueEntity);
        }

        private async Task<Response> GetMyValue(GalroNixGetMyValueRequest request)
        {
            ThrowIf.Null(request, "request");


            using (DatabaseContext databaseContext = new DatabaseContext(request.RequestContext))
            {
                // Reads GALRONIXTRANSVIEW with no filter, so only the caller's QueryResultSettings
                // limit the page returned. Rows come back ordered by VALUEID, and the paged result
                // goes into the response as read.
                SqlPagedQuery query = new SqlPagedQuery(request.QueryResultSettings)
                {
                    DatabaseSchema = "ext",
                    Select = new ColumnSet("AMOUNT", "EXCHANGERATE", "OUTLETID", "REFERENCENO", "VALUEID", "ACCOUNTNUM", "TRANSACTIONID", "ADJUSTEDREFERENCENO", "ADJUSMENTTYPE"),
                    From = "GALRONIXTRANSVIEW",
                    OrderBy = "VALUEID"
                };

                PagedResult<GalroNixEntity> queryResults = await databaseContext.ReadEntityAsync<GalroNixEntity>(query).ConfigureAwait(false);


                return new GalroNixGetMyValueResponse(queryResults);
            }
        }
        private async Task<Response> CheckCustByMyvalueId(GalroNixSearchCustByMyValueIdRequest request)
        {
            ThrowIf.Null(request, "request");
            string retMessage = "";

            InvokeExtensionMethodRealtimeRequest extensionRequest = new InvokeExtensionMethodRealtimeRequest(
              "WELVEVIKSearchCustomerByMyvalueId", new[] { request.MyvalueId }
              );


            InvokeExtensionMethodRealtimeResponse response = await request.RequestContext.ExecuteAsync<InvokeExtensionMethodRealtimeResponse>(extensionRequest).ConfigureAwait(false);
            ReadOnlyCollection<object> results = response.Result;

            retMessage = Convert.ToString(results[0]);


            // The first result is returned when it is non-empty; otherwise the second result is
            // returned. Convert.ToString turns a null entry into an empty string, so a null first
            // entry also falls through. For example, results ("", "C001") give "C001", while
            // ("E1", "C001") give "E1".
            if (retMessage != "")
            {
                retMessage = Convert.ToString(results[0]);
            }
            else
            {
                retMessage = Convert.ToString(results[1]);
            }
            return new GalroNixSearchCustByMyValueIdResponse(retMessage);
        }

        private async void insertMyValue(WELVEVIKTransactionRePrintInsertRequest request)
        {
            ThrowIf.Null(request, "request");
            using (DatabaseContext databaseContext = new DatabaseContext(request.RequestContext))
            {
                // Writes a row through [ext].KREINSERTRETAILTRANSTABLE with the point fixed at 0.
                // InsertMyvalueTrans and UpdateCartMyValue call the same procedure with the same
                // parameter names.
                ParameterSet parameters = new ParameterSet();
                parameters["@transId"] = request.TransactionId;
                parameters["@ValueId"] = request.MyvalueId;
                parameters["@Point"] = 0;

                await databaseContext.ExecuteStoredProcedureNonQueryAsync(
                        "[ext].KREINSERTRETAILTRANSTABLE", parameters).ConfigureAwait(false);
            }
        }

        private async Task<WELVEVIKCommerceSetupEntity> getCommerceParameters(GetSalesTransactionCustomReceiptFieldServiceRequest request)
        {
            WELVEVIKCommerceSetupEntity commerceSetup = new WELVEVIKCommerceSetupEntity();
            ThrowIf.Null(request, "request");
            // Paging falls back to a single record with a page size of 1. When the request carries
            // its own QueryResultSettings, those are used instead.
            QueryResultSettings queryResultSettings = QueryResultSettings.SingleRecord;
            queryResultSettings.Paging = new PagingInfo(1);
            if (request.QueryResultSettings != null)
                queryResultSettings = request.QueryResultSettings;
            else
                queryResultSettings.Paging = new PagingInfo(1);
            using (DatabaseContext databaseContext = new DatabaseContext(request.RequestContext))
            {
                SqlPagedQuery query = new SqlPagedQuery(queryResultSettings)
                {
                    DatabaseSchema = "ext",
                    Select = new ColumnSet(BKP, DTP, "FTZ", "ITEMCOMMENT", "PAYMENTMETHOD", "EXCRATE", DPPOTHER),
                    From = "KRECOMMERCESETUP",
                    OrderBy = BKP,
                    Where = "BKP != @bkp"
                };
                // Rows whose BKP is empty are skipped, and the first remaining row in BKP order is
                // the setup used. When no row qualifies, a new WELVEVIKCommerceSetupEntity is
                // returned, so its codes hold whatever that type sets by default.
                query.Parameters["@bkp"] = "";
                PagedResult<WELVEVIKCommerceSetupEntity> queryResults = await databaseContext.ReadEntityAsync<WELVEVIKCommerceSetupEntity>(query).ConfigureAwait(false);
                if (queryResults.Results.Count != 0)
                    commerceSetup = queryResults.Results[0];
                return commerceSetup;
            }
        }

        private async Task<WELVEVIKInventlocationEntity> getCommerceInventLocationParameters(GetSalesTransactionCustomReceiptFieldServiceRequest request)
        {
            WELVEVIKInventlocationEntity commerceSetup = new WELVEVIKInventlocationEntity();
            ThrowIf.Null(request, "request");
            QueryResultSettings queryResultSettings = QueryResultSettings.SingleRecord;
            queryResultSettings.Paging = new PagingInfo(1);
            if (request.QueryResultSettings != null)
                queryResultSettings = request.QueryResultSettings;
            else
                queryResultSettings.Paging = new PagingInfo(1);
            using (DatabaseContext databaseContext = new DatabaseContext(request.RequestContext))
            {
                SqlPagedQuery query = new SqlPagedQuery(queryResultSettings)
                {
                    DatabaseSchema = "EXT",
                    Select = new ColumnSet("WELVEVIKIsDefaultSalesTaxGroup", "WELVEVIKDefaultSalesTaxGroupforCust", "WELVEVIKDefaultSalesTaxGroupforVend", "InventLocationId"),
                    From = "KREINVENTLOCATION",
                    OrderBy = "WELVEVIKIsDefaultSalesTaxGroup",
                    Where = "InventLocationId = @InventLocationId"
                };
                // Filters on the inventory location id from the current device configuration. With
                // no matching row, a new WELVEVIKInventlocationEntity is returned rather than
                // null.
                query.Parameters["@InventLocationId"] = request.RequestContext.GetDeviceConfiguration().InventLocationId;
                PagedResult<WELVEVIKInventlocationEntity> queryResults = await databaseContext.ReadEntityAsync<WELVEVIKInventlocationEntity>(query).ConfigureAwait(false);
                if (queryResults.Results.Count != 0)
                    commerceSetup = queryResults.Results[0];
                return commerceSetup;
            }
        }

        /// <summary>
        /// Works out one custom receipt field per call. It reads the commerce setup, may drop the
        /// change tender line from the order, then fills the value and the hide flag for the
        /// requested field name.
        /// </summary>
        private async Task<Response> GetCustomReceiptFieldForSalesTransactionReceipts(GetSalesTransactionCustomReceiptFieldServiceRequest request)
        {
            WELVEVIKCommerceSetupEntity commerceSetup = new WELVEVIKCommerceSetupEntity();



            // The setup is read once per call and supplies the PaymentMethod, BKP, DTP, FTZ,
            // ItemComment and DPPOther values that the cases below use.
            commerceSetup = await getCommerceParameters(request);
            string returnValue = null;
            bool hideColumn = false;
            string receiptFieldName = request.CustomReceiptField;


            // SingleOrDefault returns null when the order has no change line and throws
            // InvalidOperationException if it has more than one.
            TenderLine tenderline = request.SalesOrder.ActiveTenderLines.SingleOrDefault(tender => tender.IsChangeLine);

            // The change line is removed from the order's TenderLines when its tender type id
            // contains the setup's PaymentMethod or equals "12". This edits the request's sales
            // order before the switch, so the INFOCODE case below inspects TenderLines[0] of the
            // list without that line.
            if (tenderline != null)
            {
                if (tenderline.TenderTypeId.Contains(commerceSetup.PaymentMethod))
                {
                    request.SalesOrder.TenderLines.Remove(tenderline);
                }
                else if (tenderline.TenderTypeId == "12")
                {
                    request.SalesOrder.TenderLines.Remove(tenderline);
                }
            }
            #region Formatting Output

            System.Globalization.NumberFormatInfo nfi = new System.Globalization.CultureInfo("id-ID", false).NumberFormat;

            #endregion

            // Each case sets returnValue and, in some cases, hideColumn. A field name that matches
            // no case returns a null value with the column shown.
            switch (receiptFieldName)
            {
                case SALERETURNTXT:
                    // The checks run in order. A negative subtotal without tax on a receipt that
                    // has an id prints RETURN; otherwise a zero AmountPaid prints VOIDED
                    // TRANSACTION; anything else prints SALE. For example, a subtotal of -50000
                    // with ReceiptId "R1" gives RETURN, and a subtotal of 20000 with nothing paid
                    // gives VOIDED TRANSACTION.
                    if (request.SalesOrder.SubtotalAmountWithoutTax < 0.0M && request.SalesOrder.ReceiptId != "")
                        returnValue = "**RETURN**";
                    else if (request.SalesOrder.AmountPaid == 0.0M)
                        returnValue = "**VOIDED TRANSACTION**";
                    else if (request.SalesOrder.ReceiptId == "" && request.SalesOrder.AmountPaid == 0.0M)
                        returnValue = "**VOIDED TRANSACTION**";
                    else
                        returnValue = "**SALE**";

                    break;


                case SUBTOTAL:
                    decimal subTotalPrice = new decimal();
                    // For a customer order invoice remainder, the subtotal is AmountPaid plus
                    // TotalDiscount, rounded to two decimals. For any other transaction type, it
                    // is summed from the active sales lines.
                    if (request.SalesOrder.TransactionType == SalesTransactionType.CustomerOrderInvoiceRemainder)
                        returnValue = Idr + Math.Round(request.SalesOrder.AmountPaid + request.SalesOrder.TotalDiscount, 2).ToString("N");
                    else
                    {
                        foreach (SalesLine values in request.SalesOrder.ActiveSalesLines)
                        {
                            // Each line's Quantity times Price is rounded to two decimals before
                            // it is added, using Math.Round's default round-half-to-even rule. For
                            // example, 3 × 1250.125 = 3750.375 becomes 3750.38, and a second line
                            // of 2 × 1000 adds 2000, for 5750.38.
                            subTotalPrice = subTotalPrice + Math.Round(values.Quantity * values.Price, 2);
                        }
                        // "N" prints two decimals with the group and decimal separators of the
                        // current culture.
                        returnValue = Idr + subTotalPrice.ToString("N");
                    }

                    break;

                case REPRINTRECEIPT:
                    // Without a master database connection, the receipt always reads PRINT
                    // RECEIPT, and no print flag is read or set.
                    if (request.RequestContext.Runtime.Configuration.IsMasterDatabaseConnectionString)
                    {

                        InvokeExtensionMethodRealtimeRequest extensionRequest = new InvokeExtensionMethodRealtimeRequest(
                                "WELVEVIKSelectMyValuePoint", new[] { request.SalesOrder.Id }
                                );

                        InvokeExtensionMethodRealtimeResponse response = await request.RequestContext.ExecuteAsync<InvokeExtensionMethodRealtimeResponse>(extensionRequest).ConfigureAwait(false);
                        ReadOnlyCollection<object> results = response.Result;

                        // Entry 2 of the headquarters result is the print flag for this
                        // transaction id. Convert.ToInt16 turns a null entry into 0, which counts
                        // as not yet printed.
                        var isPrint = Convert.ToInt16(results[2]);
                        if (isPrint == 0)
                        {
                            returnValue = "PRINT RECEIPT";

                            // After the first print, the flag is updated at headquarters, so the
                            // next request for the same transaction reads a nonzero flag and shows
                            // RE-PRINT RECEIPT. Because the read comes before the update, only the
                            // first request sees 0.
                            InvokeExtensionMethodRealtimeRequest extensionRequestUpdate = new InvokeExtensionMethodRealtimeRequest(
                              "WELVEVIKUpdateMyvaluePoint", new[] { request.SalesOrder.Id }
                              );

                            await request.RequestContext.ExecuteAsync<InvokeExtensionMethodRealtimeResponse>(extensionRequestUpdate).ConfigureAwait(false);
                        }
                        else
                            returnValue = "RE-PRINT RECEIPT";
                    }
                    else
                    {
                        returnValue = "PRINT RECEIPT";
                    }


                    break;

                case REASONCODE:
                    // The index 0 read runs only when the list has at least one entry, so it stays
                    // within range.
                    if (request.SalesOrder.AmountPaid == 0 && request.SalesOrder.ReasonCodeLines.Count > 0)
                    {
                        // Zero paid reads the first reason code. Otherwise, or with no reason code,
                        // the column is hidden.
                        returnValue = request.SalesOrder.ReasonCodeLines[0].Information;

                    }
                    else
                    {
                        hideColumn = true;
                    }


                    break;

                case INFOCODE:
                    // Only tender type "9" shows the stored info code. With no tender line the
                    // column is hidden.
                    if (request.SalesOrder.TenderLines.Count > 0 && request.SalesOrder.TenderLines[0].TenderTypeId == "9")
                    {
                        // Reads the first RETAILTRANSACTIONINFOCODETRANS row for this transaction
                        // id from the AX schema. With no row, the value printed is the Information
                        // of a newly constructed ReasonCodeLine.
                        ReasonCodeLine reasonCodeLine = new ReasonCodeLine();
                        QueryResultSettings queryResultSettings = QueryResultSettings.SingleRecord;

                        using (DatabaseContext databaseContext = new DatabaseContext(request.RequestContext))
                        {
                            SqlPagedQuery query = new SqlPagedQuery(queryResultSettings)
                            {
                                DatabaseSchema = "AX",
                                Select = new ColumnSet("INFORMATION"),
                                From = "RETAILTRANSACTIONINFOCODETRANS ",
                                Where = "TRANSACTIONID = @TransId",
                            };
                            query.Parameters["@TransId"] = request.SalesOrder.Id;
                            PagedResult<ReasonCodeLine> queryResults = await databaseContext.ReadEntityAsync<ReasonCodeLine>(query).ConfigureAwait(false);
                            if (queryResults.Results.Count != 0)
                                reasonCodeLine.Information = queryResults.Results[0].Information;
                            returnValue = reasonCodeLine.Information;
                        }
                    }
                    else
                    {
                        hideColumn = true;
                    }


                    break;

                case MYVALUE:
                    // The order's Comment field carries the MyValue id. Only when it is an empty
                    // string is the id fetched from headquarters instead.
                    string myValueId = request.SalesOrder.Comment;

                    if (myValueId == "")
                    {
                        InvokeExtensionMethodRealtimeRequest extensionRequest = new InvokeExtensionMethodRealtimeRequest(
                                "WELVEVIKSelectMyValuePoint", new[] { request.SalesOrder.Id }
                                );


                        // Entry 1 of the same WELVEVIKSelectMyValuePoint result that the
                        // REPRINTRECEIPT and MYVALUEEARNPOINT cases read holds the member id for
                        // this transaction.
                        InvokeExtensionMethodRealtimeResponse response = await request.RequestContext.ExecuteAsync<InvokeExtensionMethodRealtimeResponse>(extensionRequest).ConfigureAwait(true);

                        ReadOnlyCollection<object> results = response.Result;

                        myValueId = Convert.ToString(results[1]);
                    }
                    returnValue = myValueId;
                    break;
                case MYVALUEEARNPOINT:
                    // result[3] is the stored earned point. The lookup runs only when connected to
                    // the master database; offline the receipt says so.
                    if (request.RequestContext.Runtime.Configuration.IsMasterDatabaseConnectionString)
                    {
                        InvokeExtensionMethodRealtimeRequest extensionRequestPoint = new InvokeExtensionMethodRealtimeRequest(
                                    "WELVEVIKSelectMyValuePoint", new[] { request.SalesOrder.Id }
                                    );


                        InvokeExtensionMethodRealtimeResponse responsePoint = await request.RequestContext.ExecuteAsync<InvokeExtensionMethodRealtimeResponse>(extensionRequestPoint).ConfigureAwait(true);

                        ReadOnlyCollection<object> resultsPoint = responsePoint.Result;

                        // Convert.ToInt32 gives 0 for a null entry, which prints "Earning Point:
                        // 0"; a stored value of 120 prints "Earning Point: 120".
                        int point = Convert.ToInt32(resultsPoint[3]);

                        returnValue = string.Format("Earning Point: {0}", point);
                    }
                    else
                    {
                        returnValue = string.Format("System offline, please check point in 1x24 hour");
                    }
                    break;

                case BKP:
                    decimal amountBKP = new decimal();

                    // Only an order with a positive subtotal is summed; any other order prints Rp
                    // followed by a formatted zero.
                    if (request.SalesOrder.SubtotalAmount > 0M)
                    {
                        foreach (SalesLine valuesLines in request.SalesOrder.SalesLines)
                        {
                            // Lines in Normal or Return status whose item tax group id contains
                            // the setup's BKP code as a substring add Price times Quantity minus
                            // DiscountAmount, rounded to two decimals per line. For example, Price
                            // 10000, Quantity 2 and DiscountAmount 1500 add 18500.
                            if (valuesLines.Status == TransactionStatus.Normal || valuesLines.Status == TransactionStatus.Return || valuesLines.Status == TransactionStatus.Return)
                            {
                                if (valuesLines.ItemTaxGroupId.Contains(commerceSetup.BKP))
                                    amountBKP = amountBKP + Math.Round((valuesLines.Price * valuesLines.Quantity) - valuesLines.DiscountAmount, 2);
                            }
                        }
                    }


                    returnValue = Idr + amountBKP.ToString("N");
                    break;
                case BEBASPPN:
                    decimal itemPrice = new decimal();
                    if (request.SalesOrder.SubtotalAmount > 0M)
                    {
                        foreach (SalesLine values in request.SalesOrder.SalesLines)
                        {
                            if (!values.IsVoided)
                            {
                                // A non-voided line counts when its tax group contains DTP, is
                                // empty, or contains FTZ. The DTP test comes first, so a line
                                // matching both DTP and FTZ adds its rounded NetAmount only once.
                                if (values.ItemTaxGroupId.Contains(commerceSetup.DTP) || values.ItemTaxGroupId == "")
                                    itemPrice = itemPrice + Math.Round(values.NetAmount, 2);
                                else if (values.ItemTaxGroupId.Contains(commerceSetup.FTZ))
                                    itemPrice = itemPrice + Math.Round(values.NetAmount, 2);
                            }
                        }
                    }
                    returnValue = Idr + itemPrice.ToString("N");
                    break;
                case KREITEMCOMMENT:
                    // When the line comment contains the setup's ItemComment marker, only the text
                    // before the marker's first occurrence is printed. For a comment "Gift wrap#X"
                    // with the marker "#X", that is "Gift wrap". If the marker starts the comment,
                    // the result is empty and the column is hidden.
                    if (request.SalesLine.Comment.Contains(commerceSetup.ItemComment))
                    {
                        string comment = request.SalesLine.Comment;
                        if (comment != "")
                        {
                            comment = comment.Substring(0, comment.IndexOf(commerceSetup.ItemComment));
                            returnValue = comment;
                        }
                        if (returnValue == "")
                        {
                            hideColumn = true;
                            returnValue = "";
                        }
                    }
                    else if (request.SalesLine.Comment == "")
                    {
                        hideColumn = true;
                        returnValue = "";
                    }
                    else
                    {
                        returnValue = request.SalesLine.Comment;
                    }

                    break;
                case DPP:
                    decimal DPPTotal = new decimal();
                    if (request.SalesOrder.SubtotalAmount > 0M)
                    {
                        foreach (SalesLine values in request.SalesOrder.SalesLines)
                        {
                            if (!values.IsVoided)
                            {
                                // Unlike the BKP case, DPP adds each non-voided BKP line's
                                // NetAmount unrounded and rounds only the total. For example,
                                // lines of 100.004 and 200.004 sum to 300.008 and print as 300.01.
                                if (values.ItemTaxGroupId.Contains(commerceSetup.BKP))
                                    DPPTotal = DPPTotal + values.NetAmount;
                            }
                        }
                    }
                    else
                        DPPTotal = 0.0M;
                    returnValue = Idr + Math.Round(DPPTotal, 2).ToString("N");
                    break;
                case PPN:
                    decimal PPNTotal = new decimal();
                    if (request.SalesOrder.SubtotalAmount > 0M)
                    {
                        foreach (SalesLine values in request.SalesOrder.SalesLines)
                        {
                            // PPN is not summed per line. If any line, voided or not, has a tax
                            // group containing BKP, the value is the whole order's TaxAmount;
                            // otherwise it stays 0.
                            if (values.ItemTaxGroupId.Contains(commerceSetup.BKP))
                                PPNTotal = request.SalesOrder.TaxAmount;

                        }
                    }
                    else
                        PPNTotal = 0.0M;
                    returnValue = Idr + Math.Round(PPNTotal, 2).ToString("N");
                    break;
                case DPPOTHER:
                    decimal DPPSum = new decimal();
                    decimal DPPOther = new decimal();

                    if (request.SalesOrder.SubtotalAmount > 0M)
                    {
                        foreach (SalesLine values in request.SalesOrder.SalesLines)
                        {
                            if (!values.IsVoided)
                            {
                                if (values.ItemTaxGroupId.Contains(commerceSetup.BKP))
                                {
                                    DPPSum = DPPSum + values.NetAmount;
                                    // DPPOther is recomputed from the running sum after every
                                    // matching line, so its final value is the total NetAmount of
                                    // the non-voided BKP lines times the setup's DPPOther factor.
                                    // For example, NetAmounts of 100000 and 50000 with a factor of
                                    // 0.5 give 75000.
                                    DPPOther = DPPSum * commerceSetup.DPPOther;
                                }
                            }
                        }
                    }
                    else
                    {
                        // An order without a positive subtotal gives 0 times the factor, which
                        // prints Rp followed by a formatted zero.
                        DPPSum = DPPSum + 0.0M;
                        DPPOther = DPPSum * commerceSetup.DPPOther;
                    }
                    returnValue = Idr + Math.Round(DPPOther, 2).ToString("N");
                    break;
            }

            // hideColumn starts as false, so only the REASONCODE, INFOCODE and KREITEMCOMMENT
            // cases can hide the column.
            return new GetCustomReceiptFieldServiceResponse(returnValue, hideColumn);
        }

        private async Task<GalroNixEntity> EarningPointMyValueDataV2(GalroNixEarningPointRequest request, Request anyRequest)
        {
            ThrowIf.Null(request, "request");
            ThrowIf.Null(request.ReferenceNo, "ReferenceNo");
            GalroNixEntity myValue = new GalroNixEntity();
            GalroNixSetupContract myvalueSetup = new GalroNixSetupContract();
            StringWriter stringWriter = new StringWriter();
            JsonTextWriter jsonWriter = new JsonTextWriter(stringWriter);

            // The setup is read through the second request, whose context and QueryResultSettings
            // drive the query, while all amounts and ids come from the earning request.
            myvalueSetup = await getParameters(anyRequest);
            string sign;
            // A RETURN_EARN adjustment adds the adjusted reference and the adjustment type to both
            // the sign and the JSON body. Other earns sign only the client id, secret, amount,
            // reference, exchange rate and outlet.
            if (request.AdjustmentType == "RETURN_EARN")
            {
                sign = CreateSign(myvalueSetup, "", "", "", "", "", "", "", request.Amount, request.ReferenceNo, request.ExchangeRate, request.OutletID, request.AdjustedReferenceNo, request.AdjustmentType);
            }
            else
            {
                sign = CreateSign(myvalueSetup, "", "", "", "", "", "", "", request.Amount, request.ReferenceNo, request.ExchangeRate, request.OutletID);
            }

            jsonWriter.WriteStartObject();
            jsonWriter.WritePropertyName("amount");
            // The body carries amount and exchange rate as whole numbers from ToWholeNumber, so an
            // amount of "1500.5" is sent as 1500.
            jsonWriter.WriteValue(ToWholeNumber(request.Amount));
            jsonWriter.WritePropertyName("exchangeRate");
            jsonWriter.WriteValue(ToWholeNumber(request.ExchangeRate));
            jsonWriter.WritePropertyName("outletID");
            jsonWriter.WriteValue(request.OutletID);
            jsonWriter.WritePropertyName("referenceNo");
            jsonWriter.WriteValue(request.ReferenceNo);
            jsonWriter.WritePropertyName("valueID");
            jsonWriter.WriteValue(request.ValueID);
            if (request.AdjustmentType == "RETURN_EARN")
            {
                jsonWriter.WritePropertyName("adjustedReferenceNo");
                jsonWriter.WriteValue(request.AdjustedReferenceNo);
                jsonWriter.WritePropertyName("adjustmentType");
                jsonWriter.WriteValue(request.AdjustmentType);
            }
            jsonWriter.WritePropertyName("clientID");
            jsonWriter.WriteValue(myvalueSetup.MyValueClientId);
            jsonWriter.WritePropertyName("sign");
            jsonWriter.WriteValue(sign);
            jsonWriter.WriteEndObject();
            string bodyJson = stringWriter.ToString();
            if (request.AdjustmentType == "RETURN_EARN")
            {
                myValue = await PostToMyValue(myvalueSetup, bodyJson, "POST", request.AdjustmentType);
            }
            else
            {
                myValue = await PostToMyValue(myvalueSetup, bodyJson, "POST", request.AdjustmentType);
            }
            myValue.Refference = request.ReferenceNo;

            /// Insert Point to trans
            InvokeExtensionMethodRealtimeRequest extensionRequest = new InvokeExtensionMethodRealtimeRequest(
                "WELVEVIKInsertMyvaluePoint", new object[] { request.TransId, request.ValueID, myValue.Point }
                );


            // After headquarters records the returned point against the transaction, the method
            // waits five seconds before returning the entity.
            await anyRequest.RequestContext.ExecuteAsync<InvokeExtensionMethodRealtimeResponse>(extensionRequest).ConfigureAwait(true);
            await Task.Delay(5000);
            return myValue;
        }

        private async Task<string> setReceiptTitle(string transactionid, Request request)
        {
            using (DatabaseContext databaseContext = new DatabaseContext(request.RequestContext))
            {
                // Calls [ext].KREINSERTRETAILTRANSACTIONTABLERECEIPT with the print flag set to 1,
                // then returns the transaction id it was given, unchanged.
                ParameterSet parameters = new ParameterSet();
                parameters["@transId"] = transactionid;
                parameters["@isprint"] = 1;

                await databaseContext.ExecuteStoredProcedureNonQueryAsync(
                        "[ext].KREINSERTRETAILTRANSACTIONTABLERECEIPT", parameters).ConfigureAwait(false);
            }
            return transactionid;
        }

        private async Task<WELVEVIKReceiptTitle> checkIsPrint(string transactionId, Request request)
        {
            QueryResultSettings queryResultSettings = QueryResultSettings.SingleRecord;
            queryResultSettings.Paging = new PagingInfo(1);
            WELVEVIKReceiptTitle receiptTitle = new WELVEVIKReceiptTitle();

            using (DatabaseContext databaseContext = new DatabaseContext(request.RequestContext))
            {
                // Looks up the KRERETAILTRANSACTIONTABLERECEIPT row for one transaction id. With
                // no row, a new WELVEVIKReceiptTitle comes back rather than null.
                SqlPagedQuery query = new SqlPagedQuery(queryResultSettings)
                {
                    DatabaseSchema = "ext",
                    Select = new ColumnSet("TRANSACTIONID", "ISPRINT"),
                    From = "KRERETAILTRANSACTIONTABLERECEIPT",
                    OrderBy = "TRANSACTIONID",
                    Where = "TRANSACTIONID = @TRANSACTIONID"
                };

                query.Parameters["@TRANSACTIONID"] = transactionId;


                PagedResult<WELVEVIKReceiptTitle> queryResults = await databaseContext.ReadEntityAsync<WELVEVIKReceiptTitle>(query).ConfigureAwait(false);

                if (queryResults.Results.Count != 0)
                    receiptTitle = queryResults.Results[0];
            }
            return receiptTitle;

        }

        private async Task<GalroNixEntity> getPoint(string transactionId, Request request)
        {
            QueryResultSettings queryResultSettings = QueryResultSettings.SingleRecord;
            queryResultSettings.Paging = new PagingInfo(1);
            GalroNixEntity myValueEntity = new GalroNixEntity();

            using (DatabaseContext databaseContext = new DatabaseContext(request.RequestContext))
            {
                // Reads the MYVALUEID and POINT values stored in KRERETAILTRANSACTIONTABLE for one
                // transaction. With no row, the result is a new GalroNixEntity rather than null.
                SqlPagedQuery query = new SqlPagedQuery(queryResultSettings)
                {
                    DatabaseSchema = "ext",
                    Select = new ColumnSet("TRANSACTIONID", "MYVALUEID", "POINT"),
                    From = "KRERETAILTRANSACTIONTABLE",
                    OrderBy = "MYVALUEID",
                    Where = "TRANSACTIONID = @TRANSACTIONID"
                };

                query.Parameters["@TRANSACTIONID"] = transactionId;


                PagedResult<GalroNixEntity> queryResults = await databaseContext.ReadEntityAsync<GalroNixEntity>(query).ConfigureAwait(false);

                if (queryResults.Results.Count != 0)
                    myValueEntity = queryResults.Results[0];
            }
            return myValueEntity;
        }
        private async Task<Response> getFTZParameters(WELVEVIKCommerceSetupRequest request)
        {
            WELVEVIKCommerceSetupEntity commerceSetup = new WELVEVIKCommerceSetupEntity();
            ThrowIf.Null(request, "request");
            using (DatabaseContext databaseContext = new DatabaseContext(request.RequestContext))
            {
                // Uses the same columns and table as getCommerceParameters, but without the
                // non-empty BKP filter and with the caller's QueryResultSettings as given. The
                // first row in BKP order is wrapped in the response.
                SqlPagedQuery query = new SqlPagedQuery(request.QueryResultSettings)
                {
                    DatabaseSchema = "ext",
                    Select = new ColumnSet(BKP, DTP, "FTZ", "ITEMCOMMENT", "PAYMENTMETHOD", "EXCRATE", DPPOTHER),
                    From = "KRECOMMERCESETUP",
                    OrderBy = BKP
                };

                PagedResult<WELVEVIKCommerceSetupEntity> queryResults = await databaseContext.ReadEntityAsync<WELVEVIKCommerceSetupEntity>(query).ConfigureAwait(false);
                if (queryResults.Results.Count != 0)
                    commerceSetup = queryResults.Results[0];
                return new WELVEVIKCommerceSetupResponse(commerceSetup);
            }
        }
        private async Task<Response> SearchMyValueData(GalroNixSearchMyValueRequest request)
        {
            ThrowIf.Null(request, "request");
            ThrowIf.Null(request.ValueFilter, "TypeFilter");
            GalroNixEntity myValue = new GalroNixEntity();

            GalroNixSetupContract myvalueSetup = new GalroNixSetupContract();

            // Member search calls the API, so it runs only on a master database connection;
            // otherwise the entity carries only a connection error.
            if (request.RequestContext.Runtime.Configuration.IsMasterDatabaseConnectionString)
            {
                myvalueSetup = await getParameters(request);
                // Both the client id and the secret must be set. If either is null or empty, the
                // API is not called, and Id is set to "0" together with a setup message.
                if (!string.IsNullOrEmpty(myvalueSetup.MyValueClientId) && !string.IsNullOrEmpty(myvalueSetup.MyValueClientSecret))
                {
                    // The filter value is upper-cased and the filter type lower-cased, and the
                    // same cased strings go into both the sign and the URL. CreateSign puts the
                    // type before the value, so a phone search for 0812 signs the client id, then
                    // the secret, then "phone", then "0812".
                    string sign = CreateSign(myvalueSetup, request.ValueFilter.ToUpper(), request.TypeFilter.ToLower());

                    myValue = GetUserMyvalue(myvalueSetup, request.ValueFilter.ToUpper(), request.TypeFilter.ToLower(), sign, "GET");
                    // AutoCreateCust is copied from the setup into the reply, whatever the API
                    // returned.
                    myValue.AutoCreateCust = myvalueSetup.AutoCreateCust;
                }
                else
                {
                    myValue.Id = "0";
                    myValue.Error = "Please setup my value setup in commerce parameters, and run distribution schedule 1070";
                }


            }
            else
            {
                myValue.Error = "Please check your connection.";
            }
            return new GalroNixSearchMyValueResponse(myValue);
        }
        private async Task<GalroNixEntity> getMyValueOffline(string ValueFilter, string TypeFilter, Request request)
        {
            QueryResultSettings queryResultSettings = QueryResultSettings.SingleRecord;
            queryResultSettings.Paging = new PagingInfo(1);
            GalroNixEntity myValueEntity = new GalroNixEntity();

            // TypeFilter becomes both the column name and the parameter name in the WHERE text, so
            // it must consist only of letters and digits; anything else returns "Data not found"
            // without a query. For example, a TypeFilter of EMAIL builds "EMAIL = @EMAIL".
            if (TypeFilter != null && !TypeFilter.All(char.IsLetterOrDigit))
            {
                myValueEntity.Error = "Data not found";
                return myValueEntity;
            }

            using (DatabaseContext databaseContext = new DatabaseContext(request.RequestContext))
            {
                string whereClause = string.Format("{0} = @{1}", TypeFilter, TypeFilter);
                SqlPagedQuery query = new SqlPagedQuery(queryResultSettings)
                {
                    DatabaseSchema = "ext",
                    Select = new ColumnSet("ACCOUNTNUM", "VALUEID", "EMAIL", "PHONE", "NAME"),
                    From = "GALRONIXTABLE",
                    OrderBy = "VALUEID",
                    Where = whereClause

                };

                query.Parameters["@" + TypeFilter] = ValueFilter;


                PagedResult<GalroNixEntity> queryResults = await databaseContext.ReadEntityAsync<GalroNixEntity>(query).ConfigureAwait(false);

                // A matching row with an empty AccountNum is reported as not found; otherwise
                // MyValue is copied from ValueId. With no row at all, a new entity is returned
                // with no error text set.
                if (queryResults.Results.Count != 0)
                {
                    myValueEntity = queryResults.Results[0];
                    if (myValueEntity.AccountNum == "")
                        myValueEntity.Error = "Data not found";
                    else
                    {
                        myValueEntity.MyValue = myValueEntity.ValueId;
                    }
                }
            }
            return myValueEntity;
        }
        private async Task<Response> CreateMyValueData(GalroNixCreateCustomerRequest request)
        {
            ThrowIf.Null(request.FullName, "FullName");
            GalroNixEntity myValue = new GalroNixEntity();

            GalroNixSetupContract myvalueSetup = new GalroNixSetupContract();
            StringWriter stringWriter = new StringWriter();
            JsonTextWriter jsonWriter = new JsonTextWriter(stringWriter);

            myvalueSetup = await getParameters(request);
            // Only the member details are signed. Filter type and value are empty, so the sign
            // covers the client id, secret, email, phone, full name, membership name and
            // membership number, in that order.
            string sign = CreateSign(myvalueSetup, "", "", request.Email, request.Phone, request.FullName, request.MembershipName, request.MembershipNumber);

            jsonWriter.WriteStartObject();
            jsonWriter.WritePropertyName("email");
            jsonWriter.WriteValue(request.Email);
            jsonWriter.WritePropertyName("mobilePhoneNumber");
            jsonWriter.WriteValue(request.Phone);
            jsonWriter.WritePropertyName("fullName");
            jsonWriter.WriteValue(request.FullName);
            // The member is created without a password: passwordLess is true and password is
            // empty.
            jsonWriter.WritePropertyName("passwordLess");
            jsonWriter.WriteValue(true);
            jsonWriter.WritePropertyName("password");
            jsonWriter.WriteValue("");
            jsonWriter.WritePropertyName("clientID");
            jsonWriter.WriteValue(myvalueSetup.MyValueClientId);
            // referencedBy is the fixed text "suboutlet", and referencedCode is the inventory
            // location id from the device configuration.
            jsonWriter.WritePropertyName("referencedBy");
            jsonWriter.WriteValue("suboutlet");
            jsonWriter.WritePropertyName("referencedCode");
            jsonWriter.WriteValue(request.RequestContext.GetDeviceConfiguration().InventLocationId);
            jsonWriter.WritePropertyName("sign");
            jsonWriter.WriteValue(sign);
            jsonWriter.WriteEndObject();
            string bodyJson = stringWriter.ToString();
            // No func argument is passed, so PostToMyValue posts to the create-member URL.
            myValue = await PostToMyValue(myvalueSetup, bodyJson, "POST");
            // PostToMyValue sets Error to exactly "" only on a successful reply, and then
            // headquarters links the customer account to the new MyValue id. Any other Error takes
            // the delete call instead, including a message for an unreachable API or a null detail
            // from an error reply.
            if (myValue.Error == "")
            {

                InvokeExtensionMethodRealtimeRequest extensionRequest = new InvokeExtensionMethodRealtimeRequest(
                "WELVEVIKUpdateCustomerMyValue", new[] { request.CustAccount, myValue.MyValue }
                );


                InvokeExtensionMethodRealtimeResponse response = await request.RequestContext.ExecuteAsync<InvokeExtensionMethodRealtimeResponse>(extensionRequest).ConfigureAwait(false);
                ReadOnlyCollection<object> results = response.Result;

                string setResponse = Convert.ToString(results[0]);
            }
            else
            {
                InvokeExtensionMethodRealtimeRequest extensionRequest = new InvokeExtensionMethodRealtimeRequest(
                "WELVEVIKDeleteCustomerMyValue", new[] { request.CustAccount, myValue.MyValue }
                );


                InvokeExtensionMethodRealtimeResponse response = await request.RequestContext.ExecuteAsync<InvokeExtensionMethodRealtimeResponse>(extensionRequest).ConfigureAwait(false);
                ReadOnlyCollection<object> results = response.Result;

                string setResponse = Convert.ToString(results[0]);
            }
            return new GalroNixCreateCustomerResponse(myValue);
        }

        private async Task<Response> UpdateValueData(GalroNixUpdateMyValueRequest request)
        {
            ThrowIf.Null(request.AccountNum, "AccountNum");
            GalroNixEntity valueEntity = new GalroNixEntity();

            // Links the account to the given MyValue id at headquarters. The call's result is not
            // read, so once the call returns, the reply always carries the account and an empty
            // Error.
            InvokeExtensionMethodRealtimeRequest extensionRequest = new InvokeExtensionMethodRealtimeRequest(
              "WELVEVIKUpdateCustomerMyValue", new[] { request.AccountNum, request.MyValueId }
              );


            await request.RequestContext.ExecuteAsync<InvokeExtensionMethodRealtimeResponse>(extensionRequest).ConfigureAwait(false);

            valueEntity.AccountNum = request.AccountNum;
            valueEntity.Error = "";


            return new GalroNixUpdateMyValueResponse(valueEntity);
        }

        /// <summary>
        /// Populate data EarningPoint
        /// </summary>
        /// <param name="request">Request Message</param>
        /// <returns>response</returns>
        private async Task<Response> EarningPointMyValueData(GalroNixEarningPointRequest request)
        {
            ThrowIf.Null(request, "request");
            ThrowIf.Null(request.ReferenceNo, "ReferenceNo");
            GalroNixEntity myValue = new GalroNixEntity();
            GalroNixSetupContract myvalueSetup = new GalroNixSetupContract();
            StringWriter stringWriter = new StringWriter();
            JsonTextWriter jsonWriter = new JsonTextWriter(stringWriter);

            // An online earn calls the API directly. An offline earn is queued in the channel
            // database instead, and the reply says "connection offline" with no point.
            if (request.RequestContext.Runtime.Configuration.IsMasterDatabaseConnectionString)
            {
                myvalueSetup = await getParameters(request);
                string sign;
                if (request.AdjustmentType == "RETURN_EARN")
                {
                    // Amount, reference, exchange rate and outlet are signed as the raw strings
                    // received. A RETURN_EARN adjustment also signs the adjusted reference and
                    // then the adjustment type, after the outlet.
                    sign = CreateSign(myvalueSetup, "", "", "", "", "", "", "", request.Amount, request.ReferenceNo, request.ExchangeRate, request.OutletID, request.AdjustedReferenceNo, request.AdjustmentType);
                }
                else
                {
                    sign = CreateSign(myvalueSetup, "", "", "", "", "", "", "", request.Amount, request.ReferenceNo, request.ExchangeRate, request.OutletID);
                }

                jsonWriter.WriteStartObject();
                jsonWriter.WritePropertyName("amount");
                // Amount and exchange rate go into the body as whole numbers from ToWholeNumber;
                // the other fields are written as received.
                jsonWriter.WriteValue(ToWholeNumber(request.Amount));
                jsonWriter.WritePropertyName("exchangeRate");
                jsonWriter.WriteValue(ToWholeNumber(request.ExchangeRate));
                jsonWriter.WritePropertyName("outletID");
                jsonWriter.WriteValue(request.OutletID);
                jsonWriter.WritePropertyName("referenceNo");
                jsonWriter.WriteValue(request.ReferenceNo);
                jsonWriter.WritePropertyName("valueID");
                jsonWriter.WriteValue(request.ValueID);
                if (request.AdjustmentType == "RETURN_EARN")
                {
                    jsonWriter.WritePropertyName("adjustedReferenceNo");
                    jsonWriter.WriteValue(request.AdjustedReferenceNo);
                    jsonWriter.WritePropertyName("adjustmentType");
                    jsonWriter.WriteValue(request.AdjustmentType);
                }
                jsonWriter.WritePropertyName("clientID");
                jsonWriter.WriteValue(myvalueSetup.MyValueClientId);
                jsonWriter.WritePropertyName("sign");
                jsonWriter.WriteValue(sign);
                jsonWriter.WriteEndObject();
                string bodyJson = stringWriter.ToString();
                // RETURN_EARN posts to the return URL. Every other adjustment type posts to the
                // earning URL through the "Earn" selector.
                if (request.AdjustmentType == "RETURN_EARN")
                {
                    myValue = await PostToMyValue(myvalueSetup, bodyJson, "POST", request.AdjustmentType);
                }
                else
                {
                    myValue = await PostToMyValue(myvalueSetup, bodyJson, "POST", "Earn");
                }
                // The returned entity echoes the request's ReferenceNo in Refference.
                myValue.Refference = request.ReferenceNo;

                // The point from the API is recorded at headquarters against the transaction, and
                // the response then waits for the seven-second delay inside insertMyValuePoint.
                await this.insertMyValuePoint(request, request.TransId, request.ValueID, myValue.Point).ConfigureAwait(true);
            }
            else
            {
                await this.InsertMyvalueTrans(request);
                myValue.Error = "connection offline";
            }

            return new GalroNixEarningPointResponse(myValue);
        }

        private async Task insertMyValuePoint(Request request, string transId, string valueId, int point)
        {
            // point is an int, so the argument list is an object[] rather than the string array
            // used by the other headquarters calls.
            InvokeExtensionMethodRealtimeRequest extensionRequest = new InvokeExtensionMethodRealtimeRequest(
                "WELVEVIKInsertMyvaluePoint", new object[] { transId, valueId, point }
                );


            await request.RequestContext.ExecuteAsync<InvokeExtensionMethodRealtimeResponse>(extensionRequest).ConfigureAwait(true);
            // Every caller waits an extra seven seconds after the headquarters insert before it
            // continues.
            await Task.Delay(7000);
        }

        private async Task<GalroNixEntity> InsertMyvalueTrans(GalroNixEarningPointRequest request)
        {
            ThrowIf.Null(request, "request");
            ThrowIf.Null(request.ValueID, "ValueID");
            GalroNixEntity myValue = new GalroNixEntity();
            using (DatabaseContext databaseContext = new DatabaseContext(request.RequestContext))
            {
                // The transaction first gets a KREINSERTRETAILTRANSTABLE row with point 0, and
                // then the earn itself is queued.
                ParameterSet parametersTrans = new ParameterSet();
                parametersTrans["@transId"] = request.TransId;
                parametersTrans["@ValueId"] = request.ValueID;
                parametersTrans["@Point"] = 0;

                await databaseContext.ExecuteStoredProcedureNonQueryAsync(
                        "[ext].KREINSERTRETAILTRANSTABLE", parametersTrans).ConfigureAwait(false);
            }

            // The adjustment fields are written as the literal "y", like the client id and sign,
            // because an earn queued offline has no signature yet.
            await this.QueueMyValueTrans(request, request.TransId, request.Amount, request.OutletID, request.ReferenceNo,
                request.ValueID, request.AccountNum, "y", "y");

            return myValue;
        }

        /// <summary>
        /// Populate data ReturnPoint
        /// </summary>
        /// <param name="request">Request Message</param>
        /// <returns>response</returns>
        private async Task<Response> ReturnPointMyValueData(GalroNixReturnPointRequest request)
        {
            ThrowIf.Null(request, "request");
            ThrowIf.Null(request.ValueID, "ValueID");
            // A return is only queued here, with the request's adjusted reference and adjustment
            // type; no API call is made.
            GalroNixEntity myValue = await this.QueueMyValueTrans(request, request.TransId, request.Amount, request.OutletID, request.ReferenceNo,
                request.ValueID, request.AccountNum, request.AdjustedReferenceNo, request.AdjustmentType);
            return new GalroNixReturnPointResponse(myValue);
        }

        /// <summary>
        /// Populate data EarningPoint
        /// </summary>
        /// <param name="request">Request Message</param>
        /// <returns>response</returns>
        private async Task<Response> PopulateEarningPointMyValueData(GalroNixPopulateDataEarningPointRequest request)
        {
            ThrowIf.Null(request, "request");
            ThrowIf.Null(request.ValueID, "ValueID");
            // Queues a plain earn, with the adjusted reference and the adjustment type as empty
            // strings.
            GalroNixEntity myValue = await this.QueueMyValueTrans(request, request.TransId, request.Amount, request.OutletID, request.ReferenceNo,
                request.ValueID, request.AccountNum, "", "");
            return new GalroNixPopulateDataEarningPointResponse(myValue);
        }

        /// <summary>
        /// Queues a point transaction for the head office through [ext].GALRONIXTRANSINSERT.
        /// </summary>
        private async Task<GalroNixEntity> QueueMyValueTrans(Request request, string transId, string amount, string outletID, string referenceNo,
            string valueID, string accountNum, string adjustedReferenceNo, string adjustmentType)
        {
            GalroNixEntity myValue = new GalroNixEntity();
            using (DatabaseContext databaseContext = new DatabaseContext(request.RequestContext))
            {
                ParameterSet parameters = new ParameterSet();
                // The amount text is rounded to a whole number, and a value that ToWholeNumber
                // can't parse throws before the procedure runs. The exchange rate is always queued
                // as 0, and the client id and sign hold the literal "y".
                parameters["@amount"] = ToWholeNumber(amount);
                parameters["@exchangeRate"] = 0;
                parameters["@outletID"] = outletID;
                parameters["@referenceNo"] = referenceNo;
                parameters["@valueID"] = valueID;
                parameters["@accountNum"] = accountNum;
                parameters["@clientID"] = "y";
                parameters["@sign"] = "y";
                parameters["@TransId"] = transId;
                parameters["@adjustedReferenceNo"] = adjustedReferenceNo;
                parameters["@adjustmentType"] = adjustmentType;
                // dataAreaId comes from the InventLocationDataAreaId of the channel configuration.
                parameters["@dataAreaId"] = request.RequestContext.GetChannelConfiguration().InventLocationDataAreaId;
                await databaseContext.ExecuteStoredProcedureNonQueryAsync(
                        "[ext].GALRONIXTRANSINSERT", parameters).ConfigureAwait(false);

                // Error is cleared only after the procedure completes. If the procedure throws,
                // the exception propagates to the caller instead.
                myValue.Error = "";
            }
            return myValue;
        }

        /// <summary>
        /// Stores the cart's MyValue member id (its comment) against the cart id.
        /// </summary>
        /// <param name="request">Request Message</param>
        /// <returns>response</returns>
        private async Task<Response> UpdateCartMyValue(GalroNixUpdateCartRequest request)
        {
            ThrowIf.Null(request.Cart, "Cart");
            using (DatabaseContext databaseContext = new DatabaseContext(request.RequestContext))
            {
                ParameterSet parameters = new ParameterSet();
                // The cart id serves as the transaction id and the cart comment as the member id,
                // with point 0, in the same procedure that InsertMyvalueTrans writes to. The
                // response is true whenever the procedure returns.
                parameters["@transId"] = request.Cart.Id;
                parameters["@ValueId"] = request.Cart.Comment;
                parameters["@Point"] = 0;

                await databaseContext.ExecuteStoredProcedureNonQueryAsync(
                        "[ext].KREINSERTRETAILTRANSTABLE", parameters).ConfigureAwait(false);
            }
            return new GalroNixUpdateCartResponse(true);
        }

        /// <summary>
        /// Get customer data by MyValue ID
        /// </summary>
        /// <param name="request">Request Message</param>
        /// <returns>response</returns>
        private async Task<Response> GetMyValueData(GalroNixGetCustomerRequest request)
        {
            ThrowIf.Null(request, "request");
            ThrowIf.Null(request.MyValueId, "MyValueId");
            GalroNixEntity myValue = new GalroNixEntity();
            // Headquarters answers with the MyValue id in entry 0 and a result text in entry 1.
            // Convert turns a null entry into an empty string.
            InvokeExtensionMethodRealtimeRequest extensionRequest = new InvokeExtensionMethodRealtimeRequest(
              "WELVEVIKGetCustomerMyValue", new[] { request.MyValueId }
              );


            InvokeExtensionMethodRealtimeResponse response = await request.RequestContext.ExecuteAsync<InvokeExtensionMethodRealtimeResponse>(extensionRequest).ConfigureAwait(false);
            ReadOnlyCollection<object> results = response.Result;


            myValue.MyValue = Convert.ToString(results[0]);
            myValue.Result = Convert.ToString(results[1]);

            return new GalroNixGetCustomerResponse(myValue);
        }



        /// <summary>
        /// Looks up a member through the API with a signed GET request and maps the JSON reply into
        /// a GalroNixEntity. WebException failures become Error text; other exceptions, such as a
        /// JSON parse failure, propagate.
        /// </summary>
        private GalroNixEntity GetUserMyvalue(GalroNixSetupContract setupContract, string value, string filtertype, string sign, string method)
        {
            HttpWebRequest httpWebRequest = null;
            HttpWebResponse httpResponse = null;
            GalroNixEntity myValue = new GalroNixEntity();
            GalroNixContract reply = new GalroNixContract();
            try
            {
                // The configured GetUser URL is a format string. Placeholders {0} to {3} take the
                // filter type, the value, the client id and the sign; the value is URL-encoded.
                httpWebRequest = (HttpWebRequest)WebRequest.Create(
                            string.Format(
                                 setupContract.MyValueURLGetUser
                                , filtertype
                                , Uri.EscapeDataString(value)
                                , setupContract.MyValueClientId
                                , sign)
                                );
                httpWebRequest.Method = method;
                httpWebRequest.KeepAlive = true;
                httpWebRequest.ContentType = "application/json";
                // GetResponse is synchronous, so the calling thread blocks until the API answers
                // or the request fails.
                httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                Stream responseStream = httpResponse.GetResponseStream();
                StreamReader streamReader = new StreamReader(responseStream, Encoding.UTF8);
                string replyText = streamReader.ReadToEnd();
                reply = Newtonsoft.Json.JsonConvert.DeserializeObject<GalroNixContract>(replyText);
                // A user lookup reply carries the id in kgValueID, while PostToMyValue reads the
                // id of create and earn replies from valueID. The name is the first and last name
                // joined by one space.
                myValue.MyValue = reply.kgValueID;
                myValue.Name = reply.firstName + ' ' + reply.lastName;
                myValue.Email = reply.email;
                myValue.Phone = reply.phone;
                // A zero point leaves Point at the entity's default instead of copying 0.
                if (reply.point != 0)
                    myValue.Point = reply.point;
                myValue.Address = reply.address;
                // Error takes the reply's detail as is, so a successful reply without detail
                // leaves Error null rather than empty.
                myValue.Error = reply.detail;

                streamReader.Close();
                responseStream.Close();
                httpResponse.Close();

            }
            catch (WebException ex) when (ex.Response == null)
            {
                // No reply came back, for example when the API can't be reached.
                myValue.Error = ex.Message;
            }
            catch (WebException ex)
            {
                // An HTTP error status makes GetResponse throw a WebException that still carries
                // the response. Its JSON body supplies the detail and id reported back.
                httpResponse = (HttpWebResponse)ex.Response;
                Stream responseStream = httpResponse.GetResponseStream();

                StreamReader streamReader = new StreamReader(responseStream, Encoding.UTF8);
                string replyText = streamReader.ReadToEnd();
                reply = Newtonsoft.Json.JsonConvert.DeserializeObject<GalroNixContract>(replyText);
                myValue.Error = reply.detail;
                myValue.Id = reply.id;
                streamReader.Close();
                responseStream.Close();

            }
            finally
            {
                // The response is closed here on every path, including after the error body has
                // been read.
                httpResponse?.Close();
            }


            return myValue;
        }

        /// <summary>
        /// Posts a JSON body to one of three API URLs, chosen by func, and maps the reply.
        /// WebException failures become Error text.
        /// </summary>
        private Task<GalroNixEntity> PostToMyValue(GalroNixSetupContract setupContract, string bodyJson, string method, string func = "")
        {
            HttpWebRequest httpWebRequest = null;
            HttpWebResponse httpResponse = null;
            GalroNixEntity myValue = new GalroNixEntity();
            GalroNixContract reply = new GalroNixContract();
            try
            {
                // The body is sent as UTF-8 bytes. ContentLength uses the byte count, which is
                // larger than the string length when the text contains non-ASCII characters.
                byte[] byteArray = Encoding.UTF8.GetBytes(bodyJson);
                string url;
                // The URL is chosen by func. "Earn" uses the earning URL and "RETURN_EARN" uses
                // the return URL. Any other value, including the empty default, uses the
                // create-member URL.
                if (func == "Earn")
                {
                    url = setupContract.MyValueURLEarningPoint;
                }
                else if (func == "RETURN_EARN")
                {
                    url = setupContract.MyValueURLReturn;
                }
                else
                    url = setupContract.MyValueURLCreateMyValue;

                // The chosen URL is used as given; the format call has no arguments to insert.
                httpWebRequest = (HttpWebRequest)WebRequest.Create(
                            string.Format(
                                url)
                                );
                httpWebRequest.Method = method;
                httpWebRequest.KeepAlive = true;
                httpWebRequest.ContentType = "application/json";
                httpWebRequest.ContentLength = byteArray.Length;

                Stream dataStream = httpWebRequest.GetRequestStream();
                dataStream.Write(byteArray, 0, byteArray.Length);
                dataStream.Close();
                httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();

                Stream responseStream = httpResponse.GetResponseStream();
                StreamReader streamReader = new StreamReader(responseStream, Encoding.UTF8);
                string replyText = streamReader.ReadToEnd();

                reply = Newtonsoft.Json.JsonConvert.DeserializeObject<GalroNixContract>(replyText);

                // A successful reply always sets Error to an empty string, which is the value
                // CreateMyValueData tests for success.
                myValue.MyValue = reply.valueID;
                myValue.Name = reply.firstName + ' ' + reply.lastName;
                if (reply.point != 0)
                {
                    myValue.Point = reply.point;
                }
                myValue.Error = "";


                streamReader.Close();
                responseStream.Close();
                httpResponse.Close();
            }
            catch (WebException ex) when (ex.Response == null)
            {
                // No reply came back, for example on a timeout or a DNS failure.
                myValue.Error = ex.Message;
            }
            catch (WebException ex)
            {
                // An HTTP error status lands here with the response attached, and the id and
                // detail are read from its JSON body.
                httpResponse = (HttpWebResponse)ex.Response;
                Stream responseStream = httpResponse.GetResponseStream();
                StreamReader streamReader = new StreamReader(responseStream, Encoding.UTF8);
                string replyText = streamReader.ReadToEnd();
                reply = Newtonsoft.Json.JsonConvert.DeserializeObject<GalroNixContract>(replyText);
                myValue.Id = reply.id;
                myValue.Error = reply.detail;
                streamReader.Close();
                responseStream.Close();
            }
            finally
            {
                httpResponse?.Close();
            }

            // The method is not async. The whole request runs synchronously on the caller's
            // thread, and the finished entity is wrapped with Task.FromResult, so the awaiting
            // caller gets an already completed task.
            return System.Threading.Tasks.Task.FromResult<GalroNixEntity>(myValue);
        }

        private async Task<GalroNixSetupContract> getParameters(Request request)
        {
            QueryResultSettings queryResultSettings = QueryResultSettings.SingleRecord;
            queryResultSettings.Paging = new PagingInfo(1);
            if (request.QueryResultSettings != null)
                queryResultSettings = request.QueryResultSettings;
            else
                queryResultSettings.Paging = new PagingInfo(1);
            GalroNixSetupContract myvalueSetup = new GalroNixSetupContract();
            using (DatabaseContext databaseContext = new DatabaseContext(request.RequestContext))
            {
                // Reads the first GalroNixSetup row ordered by MyValueClientId. With no row, a new
                // GalroNixSetupContract is returned; SearchMyValueData tests its client id and
                // secret with IsNullOrEmpty before calling the API, and the other callers use the
                // setup without that test.
                SqlPagedQuery query = new SqlPagedQuery(queryResultSettings)
                {
                    DatabaseSchema = "ext",
                    Select = new ColumnSet("AutoCreateCust", "MyValueClientId", "MyValueClientSecret", "MyValueURLCreateMyValue", "MyValueURLEarningPoint", "MyValueURLGetUser", "MyValueURLGetUserPoint", "MyValueURLRedeemPoint", "MyValueURLRefferal", "MyValueURLReturn"),
                    From = "GalroNixSetup",
                    OrderBy = "MyValueClientId"
                };

                PagedResult<GalroNixSetupContract> queryResults = await databaseContext.ReadEntityAsync<GalroNixSetupContract>(query).ConfigureAwait(false);
                if (queryResults.Results.Count != 0)
                    myvalueSetup = queryResults.Results[0];
            }
            return myvalueSetup;
        }

        private async Task<GalroNixSetupContract> getMyvalueTrans(GalroNixEarningPointRequest request)
        {
            GalroNixSetupContract myvalueSetTrans = new GalroNixSetupContract();
            using (DatabaseContext databaseContext = new DatabaseContext(request.RequestContext))
            {
                // Reads the GALRONIXTRANSVIEW row for the request's TransId with the request's
                // paging. When no row matches, a new GalroNixSetupContract is returned.
                SqlPagedQuery query = new SqlPagedQuery(request.QueryResultSettings)
                {
                    DatabaseSchema = "ext",
                    Select = new ColumnSet("AMOUNT", "EXCHANGERATE", "OUTLETID", "REFERENCENO", "VALUEID", "ACCOUNTNUM", "TRANSACTIONID", "ADJUSTEDREFERENCENO", "ADJUSMENTTYPE"),
                    From = "GALRONIXTRANSVIEW",
                    OrderBy = "VALUEID",
                    Where = "TRANSACTIONID = @TransId"
                };
                query.Parameters["@TransId"] = request.TransId;


                PagedResult<GalroNixSetupContract> queryResults = await databaseContext.ReadEntityAsync<GalroNixSetupContract>(query).ConfigureAwait(false);
                if (queryResults.Results.Count != 0)
                    myvalueSetTrans = queryResults.Results[0];
            }
            return myvalueSetTrans;
        }

        /// <summary>
        /// Reads a number that the client sent as text and rounds it half to even to an Int32, so
        /// "1500.5" gives 1500. A value outside the Int32 range throws.
        /// </summary>
        private static int ToWholeNumber(string value)
        {
            // Parsing uses the invariant culture, so "." is the decimal separator whatever the
            // device culture. Convert.ToInt32 then rounds half to even, so "1501.5" gives 1502,
            // and a null string converts to 0.
            return Convert.ToInt32(Convert.ToDecimal(value, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Builds the sign value that every API call in this class sends.
        /// </summary>
        private string CreateSign(GalroNixSetupContract setupContract, string _value = "", string _filterBy = "", string _email = "", string _phone = "", string _fullName = "",
            string _membershipName = "", string _membershipNumber = "",
            string amount = "", string noRef = "", string exchangeRate = "", string _outletID = "", string _adjustedReferenceNo = "", string _adjustmentType = "")
        {
            // The fields are joined with no separator, in this fixed order: client id, secret,
            // filter type, value, email, phone, full name, membership name, membership number,
            // amount, reference, exchange rate, outlet, adjusted reference, adjustment type. This
            // order differs from the parameter list, which takes value before filter type, and
            // null arguments format as empty text.
            var sign = string.Format("{0}{1}{2}{3}{4}{5}{6}{7}{8}{9}{10}{11}{12}{13}{14}"
                        , setupContract.MyValueClientId
                        , setupContract.MyValueClientSecret
                        , _filterBy
                        , _value
                        , _email
                        , _phone
                        , _fullName
                        , _membershipName
                        , _membershipNumber
                        , amount
                        , noRef
                        , exchangeRate

                        , _outletID
                        , _adjustedReferenceNo
                        , _adjustmentType);

            // SHA-256 over the UTF-8 bytes of the joined text gives 32 bytes, which become 64
            // lowercase hex characters.
            using (SHA256 sha256Hash = SHA256.Create())
            {
                // ComputeHash - returns byte array  
                byte[] bytes = sha256Hash.ComputeHash(Encoding.UTF8.GetBytes(sign));

                // Convert byte array to a string   
                StringBuilder builder = new StringBuilder();
                for (int i = 0; i < bytes.Length; i++)
                {
                    // "x2" writes each byte as two lowercase hex digits with a leading zero, so
                    // byte 10 becomes "0a".
                    builder.Append(bytes[i].ToString("x2"));
                }

                sign = builder.ToString();
            }
            return sign;
        }
    }
}
