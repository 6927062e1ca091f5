/*
 * Exposes a POST endpoint under the WELVEVIKTesting route that fetches one setup record through
 * the runtime pipeline. It returns the entity itself rather than a paged result, because the
 * handler always places a single entity in its response.
 */
namespace LanbeNex.CommerceRuntime
{
	using GalroNix.CommnerceRuntime;
	using Microsoft.Dynamics.Commerce.Runtime;
	using Microsoft.Dynamics.Commerce.Runtime.Data;
	using Microsoft.Dynamics.Commerce.Runtime.Hosting.Contracts;
	using Microsoft.Dynamics.Commerce.Runtime.DataModel;
	using System.Threading.Tasks;
    
    [RoutePrefix("WELVEVIKTesting")]
	[BindEntity(typeof(WELVEVIKTestingEntity))] 
	public class WELVEVIKTestingController : IController
	{
		[HttpPost]
		[Authorization(CommerceRoles.Device, CommerceRoles.Employee, CommerceRoles.Application)]
		public async Task<WELVEVIKTestingEntity> getdataParameters(IEndpointContext context)
		{

			QueryResultSettings resultSettings = QueryResultSettings.SingleRecord;
            // A page size of 1 caps the database read at one row, and the handler then takes index
            // zero.
            resultSettings.Paging = new PagingInfo(1);
			var request = new WELVEVIKGetParamTestingRequest(){QueryResultSettings = resultSettings};

			var response = await context.ExecuteAsync<WELVEVIKGetParamTestingResponse>(request).ConfigureAwait(false);
			return response.DataObject;
		}
	}
}
