/*
 * Exposes a POST endpoint under the WELVEVIKTransactionRePrint route. It takes a transaction id
 * and a myvalue id, sends them as an insert request through the runtime pipeline, and returns the
 * string the handler places in its response.
 */
namespace LanbeNex.CommerceRuntime
{
	using GalroNix.CommnerceRuntime;
	using Microsoft.Dynamics.Commerce.Runtime;
	using Microsoft.Dynamics.Commerce.Runtime.Data;
	using Microsoft.Dynamics.Commerce.Runtime.Hosting.Contracts;
	using Microsoft.Dynamics.Commerce.Runtime.DataModel;
	using System.Threading.Tasks;
    
    [RoutePrefix("WELVEVIKTransactionRePrint")]
	[BindEntity(typeof(WELVEVIKTransactionRePrintEntity))] 
	public class WELVEVIKTransactionRePrintController : IController
	{
		[HttpPost]
		[Authorization(CommerceRoles.Customer, CommerceRoles.Device, CommerceRoles.Employee)]
		public async Task<string> RePrintData(IEndpointContext context, string transactionId, string myvalueId)
		{
			QueryResultSettings resultSettings = QueryResultSettings.SingleRecord;
            resultSettings.Paging = new PagingInfo(1);
			var request = new WELVEVIKTransactionRePrintInsertRequest(transactionId, myvalueId){QueryResultSettings = resultSettings};

			// The returned string is the transaction id that the handler copies from the request.
			var response = await context.ExecuteAsync<WELVEVIKTransactionRePrintInsertResponse>(request).ConfigureAwait(false);
			return response.DataObject;
		}
	}
}
