/*
 * Answers the sales-transaction request by querying AX.RETAILTRANSACTIONSALESTRANS in the channel
 * database. Execute checks the request's exact type and passes it to GetRetailSalesTrans. That
 * method builds one of two paged queries: one filtered by store and transaction date when a date
 * string is given, one filtered by store alone otherwise. Both select the same six columns, order
 * them by LINENUM, and wrap the rows in a response.
 */
namespace LanbeNex.CommerceRuntime
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Threading.Tasks;
	using GalroNix.CommnerceRuntime;
	using Microsoft.Dynamics.Commerce.Runtime;
	using Microsoft.Dynamics.Commerce.Runtime.Data;
	using Microsoft.Dynamics.Commerce.Runtime.Messages;
	using Microsoft.Dynamics.Commerce.Runtime.RealtimeServices;
	using Microsoft.Dynamics.Commerce.Runtime.RealtimeServices.Messages;

	internal class WELVEVIKRetailSalesTransactionServices : IRequestHandlerAsync
	{
		/// <summary>
		/// The runtime uses this list to route requests, so it must name the same type that Execute
		/// tests for.
		/// </summary>
		public IEnumerable<Type> SupportedRequestTypes
		{
			get
			{
				return new[]
				{
					typeof(WELVEVIKRetailSalesTransactionRequest)
				};
			}
		}

		public async Task<Response> Execute(Request request)
		{
			if (request == null)
			{
				throw new ArgumentNullException("request");
			}

			Type reqType = request.GetType();

			// The comparison uses the exact runtime type, so a subclass of the request would fall
			// through to the NotSupportedException below.
			if (reqType == typeof(WELVEVIKRetailSalesTransactionRequest))
			{
				return await GetRetailSalesTrans((WELVEVIKRetailSalesTransactionRequest)request);
			}

			// Any other request type that reaches this handler fails here rather than returning an
			// empty response.
			string message = string.Format(CultureInfo.InvariantCulture, "Request '{0}' is not supported.", reqType);
			throw new NotSupportedException(message);
		}

		private async Task<Response> GetRetailSalesTrans(WELVEVIKRetailSalesTransactionRequest request)
		{
			ThrowIf.Null(request, "request");
			// The database context is disposed after the read in either branch, including when the
			// query throws.
			using (DatabaseContext databaseContext = new DatabaseContext(request.RequestContext))
			{
				if (!string.IsNullOrEmpty(request.TransDate))
				{
					// Convert.ToDateTime parses with the current culture and throws
					// FormatException on text it cannot read. A short date written like 05/03 may
					// therefore mean different days on servers with different culture settings.
					var transdate = Convert.ToDateTime(request.TransDate);
					// Paging comes from the caller's QueryResultSettings; the controller in this
					// document passes AllRecords.
					var query = new SqlPagedQuery(request.QueryResultSettings)
					{
						DatabaseSchema = "AX",
						Select = new ColumnSet("TRANSACTIONID", "LINENUM", "BARCODE", "ITEMID", "TRANSDATE", "TRANSTIME"),
						From = "RETAILTRANSACTIONSALESTRANS",
						OrderBy = "LINENUM",
						Where = "STORE = @store and TRANSDATE = @trandate"
					};
					// Store and date are bound as SQL parameters rather than being concatenated
					// into the WHERE text.
					query.Parameters["@store"] = request.Store;
					query.Parameters["@trandate"] = transdate;
					PagedResult<WELVEVIKRetailSalesTransactionEntity> queryResults = await databaseContext.ReadEntityAsync<WELVEVIKRetailSalesTransactionEntity>(query).ConfigureAwait(false);
					return new WELVEVIKRetailSalesTransactionResponse(queryResults);
				}
				else
				{
					// With a null or empty date string, every line for the store is returned,
					// across all dates.
					var query = new SqlPagedQuery(request.QueryResultSettings)
					{
						DatabaseSchema = "AX",
						Select = new ColumnSet("TRANSACTIONID", "LINENUM", "BARCODE", "ITEMID", "TRANSDATE", "TRANSTIME"),
						From = "RETAILTRANSACTIONSALESTRANS",
						OrderBy = "LINENUM",
						Where = "STORE = @store"
					};
					query.Parameters["@store"] = request.Store;
					PagedResult<WELVEVIKRetailSalesTransactionEntity> queryResults = await databaseContext.ReadEntityAsync<WELVEVIKRetailSalesTransactionEntity>(query).ConfigureAwait(false);
					return new WELVEVIKRetailSalesTransactionResponse(queryResults);
				}
			}
		}
	}
}
