/*
 * Answers the parameter request by reading setup columns from the ext.GalroNixSetup table. Execute
 * routes the request type to getParametersTesting, which runs the query with the caller's paging,
 * ordered by MyValueClientId, and keeps only the first row. When the table has no rows, the
 * response carries a newly constructed, unpopulated entity rather than null.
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

	internal class WELVEVIKTestingServices : IRequestHandlerAsync
	{
		/// <summary>
		/// Lists the single request type this handler accepts; Execute must test for the same type.
		/// </summary>
		public IEnumerable<Type> SupportedRequestTypes
		{
			get
			{
				return new[]
				{
					typeof(WELVEVIKGetParamTestingRequest)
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

			if (reqType == typeof(WELVEVIKGetParamTestingRequest))
			{
				return await getParametersTesting((WELVEVIKGetParamTestingRequest)request);
			}

			// Unrecognized request types are rejected with NotSupportedException.
			string message = string.Format(CultureInfo.InvariantCulture, "Request '{0}' is not supported.", reqType);
			throw new NotSupportedException(message);
		}

		private async Task<Response> getParametersTesting(WELVEVIKGetParamTestingRequest request)
		{
			WELVEVIKTestingEntity myvalueSetup = new WELVEVIKTestingEntity();

			using (DatabaseContext databaseContext = new DatabaseContext(request.RequestContext))
			{
				// Ordering by MyValueClientId makes the choice of row predictable when several
				// exist: with the controller's page size of 1, only the row with the lowest
				// MyValueClientId is read.
				var query = new SqlPagedQuery(request.QueryResultSettings)
				{
					DatabaseSchema = "ext",
					Select = new ColumnSet("AutoCreateCust", "MyValueClientId", "MyValueClientSecret", "MyValueURLCreateMyValue", "MyValueURLEarningPoint", "MyValueURLGetUser", "MyValueURLGetUserPoint", "MyValueURLRedeemPoint", "MyValueURLRefferal", "MyValueURLReturn"),
					From = "GalroNixSetup",
					OrderBy = "MyValueClientId"
				};

				PagedResult<WELVEVIKTestingEntity> queryResults = await databaseContext.ReadEntityAsync<WELVEVIKTestingEntity>(query).ConfigureAwait(false);
				// The guard prevents an index error on an empty result and leaves the default
				// entity in place.
				if (queryResults.Results.Count != 0)
				    myvalueSetup = queryResults.Results[0];
			}
		
			return new WELVEVIKGetParamTestingResponse(myvalueSetup);
		}
	}
}
