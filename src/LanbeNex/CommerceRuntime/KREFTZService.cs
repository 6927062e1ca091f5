/*
 * Computes sales tax for a transaction by overriding each active sales line's tax settings with
 * values from a custom warehouse table. Execute reads one row of the EXT KREINVENTLOCATION table
 * for the device's inventory location. It then sends the transaction down one of two paths
 * depending on that row's flag. Both paths set each active line's tax override code and sales tax
 * group to the row's customer tax group and replace its tax lines with a single new line. They
 * then total the lines' TaxAmount into the transaction. All work is synchronous, and the result is
 * wrapped in a completed Task.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Dynamics.Commerce.Runtime;
using Microsoft.Dynamics.Commerce.Runtime.Data;
using Microsoft.Dynamics.Commerce.Runtime.DataModel;
using Microsoft.Dynamics.Commerce.Runtime.Messages;
using Microsoft.Dynamics.Commerce.Runtime.Services.Messages;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LanbeNex.CommerceRuntime
{
    /// <summary>
    /// Stateless handler; every call does its own database read, so concurrent requests share
    /// nothing.
    /// </summary>
    class KREFTZService : IRequestHandlerAsync
    {
        /// <summary>
        /// Gets the collection of supported request types by this handler.
        /// </summary>
        public IEnumerable<Type> SupportedRequestTypes
        {
            // Only CalculateTaxServiceRequest is routed here; a new array is built on every read
            // of the property.
            get { return new[] { typeof(CalculateTaxServiceRequest) }; }
        }

        /// <summary>
        /// Applies the warehouse's tax group to the request's transaction: CalculateNewTax when the
        /// warehouse's default sales tax group flag is set, CalculateTax when it is not.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>The transaction.</returns>
        public Task<Response> Execute(Request request)
        {
            // ThrowIf.Null hands back its argument, so the cast applies to the request itself; any
            // other request type fails the cast with InvalidCastException.
            var taxRequest = (CalculateTaxServiceRequest)ThrowIf.Null(request, "request");
            // This lookup always yields an entity: when no row matches, it is a freshly
            // constructed one, and the branch below then depends on that entity's default flag
            // value.
            WELVEVIKInventlocationEntity inventLocation = getCommerceParameters(taxRequest);
            // A nonzero flag selects CalculateNewTax; zero selects CalculateTax.
            SalesTransaction transaction = inventLocation.WELVEVIKIsDefaultSalesTaxGroup != 0
                ? CalculateNewTax(taxRequest.RequestContext, taxRequest.Transaction, inventLocation)
                : CalculateTax(taxRequest.RequestContext, taxRequest.Transaction, inventLocation);
            return Task.FromResult<Response>(new CalculateTaxServiceResponse(transaction));
        }

        /// <summary>
        /// Reads the warehouse tax settings row for the current device's inventory location, or
        /// returns an empty entity when there is none.
        /// </summary>
        private static WELVEVIKInventlocationEntity getCommerceParameters(CalculateTaxServiceRequest request)
        {
            WELVEVIKInventlocationEntity  inventLocation = new WELVEVIKInventlocationEntity();
            ThrowIf.Null(request, nameof(request));
            // One-row paging is the default; settings carried by the request replace it, and
            // whatever they return, only the first row is kept below.
            var queryResultSettings = QueryResultSettings.SingleRecord;
            queryResultSettings.Paging = new PagingInfo(1);
            if (request.QueryResultSettings != null)
                queryResultSettings = request.QueryResultSettings;
            else
                queryResultSettings.Paging = new PagingInfo(1);
            // The context is disposed when the using block ends, after the entity has been read
            // and returned.
            using (var databaseContext = new DatabaseContext(request.RequestContext))
            {
                // The location id is bound through @InventLocationId rather than concatenated.
                // Ordering by the flag decides which row comes first if several share a location.
                var query = new SqlPagedQuery(queryResultSettings)
                {
                    DatabaseSchema = "EXT", // location where your table & stored procedure exists 
                    Select = new ColumnSet("WELVEVIKIsDefaultSalesTaxGroup", "WELVEVIKDefaultSalesTaxGroupforCust", "WELVEVIKDefaultSalesTaxGroupforVend", "InventLocationId"),
                    From = "KREINVENTLOCATION", // CUSTOM TABLE
                    OrderBy = "WELVEVIKIsDefaultSalesTaxGroup", 
                    Where = "InventLocationId = @InventLocationId"
                    
                };
                // pass query parameter to fetch results based on warehouse

                query.Parameters["@InventLocationId"] = request.RequestContext.GetDeviceConfiguration().InventLocationId;
                // Synchronous read, even though the handler interface is asynchronous.
                var queryResults = databaseContext.ReadEntity<WELVEVIKInventlocationEntity>(query);

                // An empty result keeps the new entity created at the top of the method.
                if (queryResults.Results.Count != 0)
                    inventLocation = queryResults.Results[0];

                return inventLocation;

            }
        }

        /// <summary>
        /// Gives every active line the customer tax group and a single zero-amount tax line coded
        /// with that group. It then writes the sum of the lines' existing TaxAmount values to the
        /// transaction; this method sets no line TaxAmount itself. For example, lines holding 1100
        /// and 550 give a transaction TaxAmount of 1650.
        /// </summary>
        private static SalesTransaction CalculateNewTax(RequestContext context, SalesTransaction transaction , WELVEVIKInventlocationEntity inventLocationTax)
        {
            ThrowIf.Null(transaction, "transaction");
            decimal taxAmount = 0;
            // Only ActiveSalesLines are visited; lines outside that collection keep their tax
            // settings.
            for (int i = 0; i < transaction.ActiveSalesLines.Count; i++)
            {
                SalesLine taxableItem = transaction.ActiveSalesLines[i];
                taxableItem.TaxOverrideCode = inventLocationTax.WELVEVIKDefaultSalesTaxGroupforCust;
                taxableItem.SalesTaxGroupId = inventLocationTax.WELVEVIKDefaultSalesTaxGroupforCust;
                // Clearing first leaves each line with exactly one tax line, whatever it carried
                // before.
                taxableItem.TaxLines.Clear();
                TaxLine taxLine = new TaxLine
                {
                    SaleLineNumber = taxableItem.LineNumber,
                    Amount = 0.00m,
                    TaxCode = inventLocationTax.WELVEVIKDefaultSalesTaxGroupforCust,
                    IsIncludedInPrice = transaction.IsTaxIncludedInPrice,
                    IsExempt = false,
                    TransactionId = transaction.Id,
                    TerminalId = transaction.TerminalId,
                    StoreId = transaction.StoreId
                };

                taxableItem.TaxLines.Add(taxLine);

                // Reads the line's TaxAmount as it stands after its tax lines were replaced.
                taxAmount += taxableItem.TaxAmount;
            }
            // Overwrites the transaction total rather than adding to it.
            transaction.TaxAmount = taxAmount;
            return transaction;
        }


        /// <summary>
        /// Same flow as CalculateNewTax, except that the new tax line takes the line's unit price
        /// as its amount and the item tax group as its code. The override code and sales tax group
        /// still come from the customer group.
        /// </summary>
        private static SalesTransaction CalculateTax(RequestContext context, SalesTransaction transaction, WELVEVIKInventlocationEntity inventLocationTax)
        {
            ThrowIf.Null(transaction, "transaction");
            decimal taxAmount = 0;
            for (int i = 0; i < transaction.ActiveSalesLines.Count; i++)
            {
                SalesLine taxableItem = transaction.ActiveSalesLines[i];
                taxableItem.TaxOverrideCode = inventLocationTax.WELVEVIKDefaultSalesTaxGroupforCust;
                taxableItem.SalesTaxGroupId = inventLocationTax.WELVEVIKDefaultSalesTaxGroupforCust;
                taxableItem.TaxLines.Clear();
                // Example: a line priced 10000 with item tax group X gets one tax line with Amount
                // 10000 and TaxCode X.
                TaxLine taxLine = new TaxLine
                {
                    SaleLineNumber = taxableItem.LineNumber,
                    Amount = taxableItem.Price,
                    TaxCode = taxableItem.ItemTaxGroupId,
                    IsIncludedInPrice = transaction.IsTaxIncludedInPrice,
                    IsExempt = false,
                    TransactionId = transaction.Id,
                    TerminalId = transaction.TerminalId,
                    StoreId = transaction.StoreId
                };
                
                taxableItem.TaxLines.Add(taxLine);

                taxAmount += taxableItem.TaxAmount;
            }
            transaction.TaxAmount = taxAmount;
            return transaction;
        }

    }
}
