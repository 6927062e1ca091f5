/*
 * Supplies the text for custom receipt fields on sales transaction receipts. Execute passes the
 * receipt field request to a method that first reads one row of the ext KRECOMMERCESETUP table.
 * That row holds tax-group codes, an item comment marker, a payment method code and a DPP
 * multiplier. The method may then remove the change tender line from the order and switches on the
 * field name. It produces labels, Rp-prefixed amounts formatted in the id-ID culture, reason or
 * info code text, or loyalty values. Loyalty values come from realtime extension methods, which
 * are called only for some fields and, for most of them, only when running against the master
 * database. The response carries the text and a flag asking the receipt to hide the column.
 */
using LanbeNex.CommerceRuntime;
using Microsoft.Dynamics.Commerce.Runtime;
using Microsoft.Dynamics.Commerce.Runtime.Data;
using Microsoft.Dynamics.Commerce.Runtime.DataModel;
using Microsoft.Dynamics.Commerce.Runtime.Messages;
using Microsoft.Dynamics.Commerce.Runtime.RealtimeServices.Messages;
using Microsoft.Dynamics.Commerce.Runtime.Services.Messages;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace LanbeNex.CommerceRuntime
{

    /// <summary>
    /// Holds no state besides constants; the setup row is re-read on every request.
    /// </summary>
    class WELVEVIKGetCustomReceiptTransactionServices : IRequestHandlerAsync, ISupportedTypesAware
    {
        /// <summary>
        /// These constants are the receipt field names matched in the switch below; BKP, DTP and
        /// DPPOTHER also serve as column names in the setup query.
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
        public const string SUBTOTAL = "SUBTOTALCUSTOM";
        /// <summary>
        /// Currency prefix placed before every formatted amount.
        /// </summary>
        public const string Idr = "Rp";
        public const string DPPOTHER = "DPPOTHER";
        public IEnumerable<Type> SupportedRequestTypes
        {
            get
            {
                // Only this receipt field request type is advertised to the runtime.
                return new Type[] { typeof(GetSalesTransactionCustomReceiptFieldServiceRequest) };
            }
        }

        /// <summary>
        /// The exact type is compared, so a subclass of the supported request falls through to
        /// NotSupportedException.
        /// </summary>
        public async Task<Response> Execute(Request request)
        {
            if (request == null)
            {
                throw new ArgumentNullException("request");
            }
            Type reqType = request.GetType();
            if (reqType == typeof(GetSalesTransactionCustomReceiptFieldServiceRequest))
            {
                return await GetCustomReceiptFieldForSalesTransactionReceipts((GetSalesTransactionCustomReceiptFieldServiceRequest)request);
            }
            string message = string.Format(CultureInfo.InvariantCulture, "Request '{0}' is not supported.", reqType);
            throw new NotSupportedException(message);
        }

        /// <summary>
        /// Reads the commerce setup row; there is no Where clause, so with several rows the one
        /// sorting first by BKP wins. When the table is empty, a default entity is returned.
        /// </summary>
        private async Task<WELVEVIKCommerceSetupEntity> getCommerceParameters(GetSalesTransactionCustomReceiptFieldServiceRequest request)
        {
            WELVEVIKCommerceSetupEntity commerceSetup = new WELVEVIKCommerceSetupEntity();
            ThrowIf.Null(request, nameof(request));
            // One-row paging is the default; settings carried by the request replace it, and only
            // the first result is used either way.
            var queryResultSettings = QueryResultSettings.SingleRecord;
            queryResultSettings.Paging = new PagingInfo(1);
            if (request.QueryResultSettings != null)
                queryResultSettings = request.QueryResultSettings;
            else
                queryResultSettings.Paging = new PagingInfo(1);
            using (var databaseContext = new DatabaseContext(request.RequestContext))
            {
                var query = new SqlPagedQuery(queryResultSettings)
                {
                    DatabaseSchema = "ext", // location where your table & stored procedure exists 
                    Select = new ColumnSet(BKP, DTP, "FTZ", "ITEMCOMMENT", "PAYMENTMETHOD", "EXCRATE", DPPOTHER),
                    From = "KRECOMMERCESETUP", // CUSTOM TABLE
                    OrderBy = BKP
                };
                // ConfigureAwait(false) lets the read resume on any thread; nothing after it
                // depends on context.
                var queryResults = await databaseContext.ReadEntityAsync<WELVEVIKCommerceSetupEntity>(query).ConfigureAwait(false);

                if (queryResults.Results.Count != 0)
                    commerceSetup = queryResults.Results[0];

                return commerceSetup;

            }
        }
        /// <summary>
        /// Computes one receipt field per call. Unmatched field names leave the text null and the
        /// column visible.
        /// </summary>
        private async Task<Response> GetCustomReceiptFieldForSalesTransactionReceipts(GetSalesTransactionCustomReceiptFieldServiceRequest request)
        {
            WELVEVIKCommerceSetupEntity commerceSetup = new WELVEVIKCommerceSetupEntity();
            // The placeholder entity above is replaced by the database result or its default.
            commerceSetup = await getCommerceParameters(request);
            string returnValue = null;
            bool hideColumn = false;

            string receiptFieldName = request.CustomReceiptField;
            
            // remove payment method type card & change method for any transactions
            
            var tenderline = request.SalesOrder.ActiveTenderLines.SingleOrDefault(tender => tender.IsChangeLine);
            // SingleOrDefault above throws if the order has more than one active change line; with
            // none, no tender line is removed.
            if (tenderline != null) 
            {
                // This is a substring match against the setup payment method; otherwise only
                // tender type "12" is removed. The removal changes the order object in the request
                // before any field value below is computed.
                if (tenderline.TenderTypeId.Contains(commerceSetup.PaymentMethod))
                {
                    request.SalesOrder.TenderLines.Remove(tenderline);
                }
                else if (tenderline.TenderTypeId == "12")
                {
                    request.SalesOrder.TenderLines.Remove(tenderline);
                }

            }
            

            //Comma function will comma character
            CultureInfo culInfo = new CultureInfo("id-ID", false);
            // The "N" format with this culture uses "." for thousands and "," for decimals, so
            // 1234567.5 shown with two decimals prints as 1.234.567,50.
            NumberFormatInfo nfi = culInfo.NumberFormat;


            switch (receiptFieldName)
            {
                //Return sales text will return ** SALE / ** RETURN / ** VOIDED TRANSACTION 
                case SALERETURNTXT:
                    // The return test runs first, so a return with nothing paid still reads
                    // RETURN. Example: a subtotal of -50000 with receipt R1 gives **RETURN**; a
                    // zero-paid order that is not a return gives **VOIDED TRANSACTION**.
                    if (request.SalesOrder.SubtotalAmountWithoutTax < decimal.Zero
                            && request.SalesOrder.ReceiptId != "")
                    {
                        returnValue = "**RETURN**";
                    }
                    else if (request.SalesOrder.AmountPaid == decimal.Zero)
                    {
                        returnValue = "**VOIDED TRANSACTION**";
                    }
                    else if (request.SalesOrder.ReceiptId == "" && request.SalesOrder.AmountPaid == decimal.Zero)
                    {
                        returnValue = "**VOIDED TRANSACTION**";
                    }
                    else
                    {
                        returnValue = "**SALE**";
                    }
                    break;

                //Return receipt will return subtotal custom, it just same with subtotal (Foundation) 
                case SUBTOTAL:
                    decimal subTotalPrice = 0;
                    // Payment transactions show the amount paid plus total discount. Other
                    // transactions sum quantity times price over active lines, before discounts.
                    if (request.SalesOrder.TransactionType == SalesTransactionType.Payment)
                    {
                        returnValue = Idr + Math.Round(request.SalesOrder.AmountPaid + request.SalesOrder.TotalDiscount, 2).ToString("N", nfi);
                    } 
                    else
                    {
                        foreach (SalesLine salesLine in request.SalesOrder.ActiveSalesLines)
                        {
                            // Each line is rounded before adding: 3 × 3333.333 = 9999.999
                            // contributes 10000.00.
                            subTotalPrice += Math.Round(salesLine.Quantity * salesLine.Price, 2);
                        }
                        returnValue = Idr + subTotalPrice.ToString("N", nfi);
                    }
                    break;


                case REPRINTRECEIPT:
                    // Offline, the label is always PRINT RECEIPT, and no print flag is read or
                    // updated.
                    if (request.RequestContext.Runtime.Configuration.IsMasterDatabaseConnectionString)
                    {
                        var extensionRequest = new InvokeExtensionMethodRealtimeRequest("WELVEVIKSelectMyValuePoint", request.SalesOrder.Id);
                        var response = await request.RequestContext.ExecuteAsync<InvokeExtensionMethodRealtimeResponse>(extensionRequest).ConfigureAwait(false);
                        ReadOnlyCollection<object> results = response.Result;
                        // Index 2 of the WELVEVIKSelectMyValuePoint result is read as the print
                        // flag; zero marks a first print.
                        int isPrint = Convert.ToInt16(results[2]);

                        // On a first print, the update extension method is invoked for the same
                        // order id; its response is not read, and the label does not depend on it.
                        if (isPrint == 0)
                        {
                            returnValue = "PRINT RECEIPT";

                            var extensionRequestUpdate = new InvokeExtensionMethodRealtimeRequest("WELVEVIKUpdateMyvaluePoint", request.SalesOrder.Id);
                            await request.RequestContext.ExecuteAsync<InvokeExtensionMethodRealtimeResponse>(extensionRequestUpdate).ConfigureAwait(false);

                        }
                        else
                        {
                            returnValue = "RE-PRINT RECEIPT";
                        }
                    }
                    else
                    {
                        returnValue = "PRINT RECEIPT";
                    }

                    break;

                case REASONCODE:
                    if (request.SalesOrder.AmountPaid == decimal.Zero && request.SalesOrder.ReasonCodeLines.Count > 0)
                    {
                        // Zero-paid orders take the first reason code line's text; with none, the
                        // column is hidden.
                        returnValue = request.SalesOrder.ReasonCodeLines[0].Information;
                    }
                    else 
                    {
                        // A nonzero AmountPaid also hides the column, even when reason code lines
                        // exist.
                        hideColumn = true;
                    }
                    break;

                case INFOCODE:
                    //Filter function base on value data information code (no, expired date, validate date) but search specific data no information code using TransactionId in table AX.RetailTransactionInfoCodeTrans 
                    if (request.SalesOrder.TenderLines.Count > 0 && request.SalesOrder.TenderLines[0].TenderTypeId == "9")
                    {
                        // Only the first tender line's type is checked. If no info code row is
                        // found, the Information of this empty holder is returned.
                        ReasonCodeLine reasonCodeLine = new ReasonCodeLine();
                        var queryResultSettings = QueryResultSettings.SingleRecord;

                        using (var databaseContext = new DatabaseContext(request.RequestContext))
                        {
                            var query = new SqlPagedQuery(queryResultSettings)
                            {
                                DatabaseSchema = "AX",
                                Select = new ColumnSet("INFORMATION"),
                                From = "RETAILTRANSACTIONINFOCODETRANS ",
                                Where = "TRANSACTIONID = @TransId"
                            };

                            // The order id is bound as a parameter; only the first matching row is
                            // read.
                            query.Parameters["@TransId"] = request.SalesOrder.Id;
                            var queryResults =  await databaseContext.ReadEntityAsync<ReasonCodeLine>(query).ConfigureAwait(false);
                            if (queryResults.Results.Count != 0)
                                reasonCodeLine.Information = queryResults.Results[0].Information;

                            returnValue = reasonCodeLine.Information; 
                        }
                    }
                    else
                    {
                        // Orders with no tender lines, or whose first tender is not type "9", hide
                        // this column.
                        hideColumn = true;
                    }
                    break;


                case MYVALUE:
                    // The order comment is taken as the id. Only an exactly empty comment triggers
                    // the lookup; a null comment is returned as is. This lookup does not check
                    // online status.
                    string myValueId = request.SalesOrder.Comment;
                    if (myValueId == "")
                    {
                        var extensionRequest = new InvokeExtensionMethodRealtimeRequest("WELVEVIKSelectMyValuePoint", request.SalesOrder.Id);
                        var response = await request.RequestContext.ExecuteAsync<InvokeExtensionMethodRealtimeResponse>(extensionRequest).ConfigureAwait(true);
                        ReadOnlyCollection<object> results = response.Result;
                        // Index 1 of the lookup result is converted to the displayed id.
                        myValueId = Convert.ToString(results[1]);
                    }
                   
                    returnValue = myValueId; 

                    break;


                case MYVALUEEARNPOINT:
                    //Check system online or offline, if offline when call WELVEVIKSelectMyValuePoint data point will get null value
                    if (request.RequestContext.Runtime.Configuration.IsMasterDatabaseConnectionString)
                    {
                        var extensionRequestmyValue = new InvokeExtensionMethodRealtimeRequest("WELVEVIKSelectMyValuePoint", request.SalesOrder.Id);
                        var responses = await request.RequestContext.ExecuteAsync<InvokeExtensionMethodRealtimeResponse>(extensionRequestmyValue).ConfigureAwait(true);
                        ReadOnlyCollection<object> resultsmyValue = responses.Result;
                        // Index 3 of the lookup is the earned points; the lookup runs only online.
                        var point = Convert.ToInt16(resultsmyValue[3]);
                        // Example: a value of 25 at index 3 prints "Earning Point: 25". Values
                        // outside the Int16 range throw OverflowException.
                        returnValue = string.Format("Earning Point: {0}", point);
                    }
                    else
                    {
                        // A fixed message is shown offline instead of a point value.
                        returnValue = string.Format("System offline, please check point in 1x24 hour");
                    }
                
                    break;

                //Filter base on ItemTaxGroupId (BKP) and return value sum of static & dynamic discount
                case BKP:
                    // Sums over all sales lines whose status is Normal or OnHold and whose item
                    // tax group contains the setup BKP code. Each line adds price times quantity
                    // minus discount, rounded per line. Example: price 12000, quantity 2 and
                    // discount 1500 add 22500. A subtotal of zero or less prints Rp0.
                    decimal amountBKP = 0;

                    if (request.SalesOrder.SubtotalAmount > decimal.Zero)
                    {
                        foreach (SalesLine valuesLines in request.SalesOrder.SalesLines)
                        {
                            if ((valuesLines.Status == TransactionStatus.Normal || valuesLines.Status == TransactionStatus.OnHold)
                                || valuesLines.Status == TransactionStatus.OnHold)
                            {
                                if (valuesLines.ItemTaxGroupId.Contains(commerceSetup.BKP))
                                    amountBKP += Math.Round((valuesLines.Price * valuesLines.Quantity - valuesLines.DiscountAmount), 2);
                            }
                        }
                    }
                    returnValue = Idr + amountBKP.ToString("N", nfi);
                    break;

                //Filter base on ItemTaxGroupId (BEBASPPN) and return value sum of static & dynamic discount
                case BEBASPPN:
                    // Adds the rounded NetAmount of non-voided lines whose tax group contains the
                    // DTP code, is empty, or contains the FTZ code. Using else-if means a line
                    // matching both tests is counted once.
                    decimal itemPrice = 0;
                    if (request.SalesOrder.SubtotalAmount > decimal.Zero)
                    {
                        foreach (SalesLine valueSalesLine in request.SalesOrder.SalesLines)
                        {
                            if (valueSalesLine.IsVoided is false)
                            {
                                if (valueSalesLine.ItemTaxGroupId.Contains(commerceSetup.DTP) || valueSalesLine.ItemTaxGroupId == "")
                                    itemPrice += Math.Round(valueSalesLine.NetAmount, 2);
                                else if (valueSalesLine.ItemTaxGroupId.Contains(commerceSetup.FTZ))
                                    itemPrice += Math.Round(valueSalesLine.NetAmount, 2);
                            }
                        }
                    }
                    returnValue = Idr + itemPrice.ToString("N", nfi);
                    break;

                //Filter base on value item comment
                case KREITEMCOMMENT:
                    // Reads the comment of the single sales line in the request, not the order.
                    // Comments that are empty or contain the setup marker are hidden and return
                    // empty text.
                    if (request.SalesLine.Comment.Contains(commerceSetup.ItemComment) || request.SalesLine.Comment == "")
                    {
                        hideColumn = true;
                        returnValue = "";
                    }
                    else
                        returnValue = request.SalesLine.Comment;

                    break;

                //Filter base on ItemTaxGroupId (BKP) and return value sum of dpp
                case DPP:
                    // Unlike BEBASPPN, NetAmount is summed unrounded over non-voided BKP lines and
                    // rounded once at the end.
                    decimal DPPTotal = 0;

                    if (request.SalesOrder.SubtotalAmount > decimal.Zero)
                    {
                        foreach (SalesLine salesLine in request.SalesOrder.SalesLines)
                        {
                            if (salesLine.IsVoided is false)
                            {
                                if (salesLine.ItemTaxGroupId.Contains(commerceSetup.BKP))
                                    DPPTotal += salesLine.NetAmount;
                            }
                        }
                    }
                    else
                        DPPTotal += decimal.Zero;

                    returnValue = Idr + Math.Round(DPPTotal, 2).ToString("N", nfi);
                    break;

                //Filter base on ItemTaxGroupId (BKP) and return value sum of TaxAmount is ppn
                case PPN:
                    // This is not a running sum: any line whose group contains BKP, voided or not,
                    // sets the value to the order's whole TaxAmount. The result is therefore
                    // either the order tax or zero; for example, order tax 11000 with one BKP line
                    // prints Rp11.000,00.
                    decimal PPNTotal = 0;
                   
                    if (request.SalesOrder.SubtotalAmount > decimal.Zero)
                    {
                        foreach (SalesLine salesLine in request.SalesOrder.SalesLines)
                        {
                            if (salesLine.ItemTaxGroupId.Contains(commerceSetup.BKP))
                                PPNTotal = request.SalesOrder.TaxAmount;
                        }
                    }
                    else
                        PPNTotal = 0;

                    returnValue = Idr + Math.Round(PPNTotal, 2).ToString("N", nfi);
                    break;

                    
                //Filter base on ItemTaxGroupId (BKP) and return value sum of DPPOther
                case DPPOTHER:
                    // Keeps a running NetAmount total of non-voided BKP lines and re-multiplies it
                    // by the setup multiplier at each match, so the last match gives total ×
                    // multiplier. For example, lines of 100000 and 50000 with a multiplier of 0.9
                    // give 135000. A non-positive subtotal yields zero.
                    decimal afterTotalTax = 0;
                    decimal DPPOther = 0;

                    if (request.SalesOrder.SubtotalAmount > decimal.Zero)
                    {
                        foreach (SalesLine salesLine in request.SalesOrder.SalesLines)
                        {
                            if (salesLine.IsVoided is false)
                            {
                                if (salesLine.ItemTaxGroupId.Contains(commerceSetup.BKP))
                                {
                                    afterTotalTax += salesLine.NetAmount;
                                    DPPOther = afterTotalTax * commerceSetup.DPPOther;
                                }
                            }
                        }
                    }
                    else
                    {
                        afterTotalTax += decimal.Zero;
                        DPPOther = afterTotalTax * commerceSetup.DPPOther;
                    }

                    returnValue = Idr + Math.Round(DPPOther, 2).ToString("N", nfi);
                    break;

            }
            // The text may be null, either when the field name matched no case or when a lookup
            // returned nothing.
            return new GetCustomReceiptFieldServiceResponse(returnValue, hideColumn);
        }


    }
  
}
