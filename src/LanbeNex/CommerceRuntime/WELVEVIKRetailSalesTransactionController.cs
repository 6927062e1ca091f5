/*
 * Exposes a POST endpoint under the WELVEVIKRetailSalesTransaction route. It reads sales
 * transaction lines for a store and an optional date by handing a request to the runtime pipeline,
 * then returns the handler's paged result unchanged.
 */
namespace LanbeNex.CommerceRuntime
{
	using GalroNix.CommnerceRuntime;
	using Microsoft.Dynamics.Commerce.Runtime;
	using Microsoft.Dynamics.Commerce.Runtime.Data;
	using Microsoft.Dynamics.Commerce.Runtime.Hosting.Contracts;
	using Microsoft.Dynamics.Commerce.Runtime.DataModel;
	using System.Threading.Tasks;
    using System;
    
    [RoutePrefix("WELVEVIKRetailSalesTransaction")]
	[BindEntity(typeof(WELVEVIKRetailSalesTransactionEntity))] 
	public class WELVEVIKRetailSalesTransactionController : IController
	{
		[HttpPost]
		[Authorization(CommerceRoles.Device, CommerceRoles.Employee, CommerceRoles.Application)]
		public async Task<PagedResult<WELVEVIKRetailSalesTransactionEntity>> getCurrentSalesTrans(IEndpointContext context, string store, string transdate)
		{
			// AllRecords removes the paging limit, so every matching line comes back in one result
			// instead of the first page only.
			QueryResultSettings resultSettings = QueryResultSettings.AllRecords;
			var request = new WELVEVIKRetailSalesTransactionRequest(store, transdate)
			{
				QueryResultSettings = resultSettings
			};

			// The runtime routes the request to the handler whose SupportedRequestTypes lists
			// WELVEVIKRetailSalesTransactionRequest.
			var response = await context.ExecuteAsync<WELVEVIKRetailSalesTransactionResponse>(request).ConfigureAwait(false);
			return response.DataObject;
		}
	}
}
