/*
 * Exposes three endpoints under the SybeVo route prefix: two read queries that return paged entity
 * results and one call that records an event registration transaction. Each action builds a
 * request from its query parameters, runs it through the commerce runtime via the endpoint context
 * and returns the payload of the matching response. The two query actions share the same paging
 * setup and also admit anonymous and storefront callers. The insert action is limited to the
 * customer, device, employee and application roles.
 */
namespace SybeVo.CommerceRuntime
{   
    using System;
    using System.Threading.Tasks;
    using Microsoft.Dynamics.Commerce.Runtime;
    using Microsoft.Dynamics.Commerce.Runtime.DataModel;
    using Microsoft.Dynamics.Commerce.Runtime.Hosting.Contracts;
    using Microsoft.Dynamics.Commerce.Runtime.Messages;

    [RoutePrefix("SybeVo")]
    [BindEntity(typeof(SybeVoEntity))]
    public class SybeVoController : IController
    {

        //http://{CommerceDomain}/Commerce/SybeVo/getEventId?itemIdData={{itemIdData}}&offerIdData={{offerIdData}}&eventIdData={{eventIdData}}
        [HttpGet]
        [Authorization(CommerceRoles.Customer, CommerceRoles.Device, CommerceRoles.Employee, CommerceRoles.Application, CommerceRoles.Anonymous, CommerceRoles.Storefront)]
        public async Task<PagedResult<SybeVoHeaderEntity>> getEventId(IEndpointContext context, string itemIdData, string offerIdData, string eventIdData)
        {
            // This starts from the single-record settings, then replaces Paging with
            // PagingInfo(10), so the new paging limits the result instead of the single-record
            // setting.
            QueryResultSettings queryResultSettings = QueryResultSettings.SingleRecord;

            queryResultSettings.Paging = new PagingInfo(10);

          
          // The settings travel with the request to whichever handler serves SybeVoRequest.
          SybeVoRequest request = new SybeVoRequest(itemIdData, offerIdData, eventIdData)
          {
              QueryResultSettings = queryResultSettings
          };
          var response = await context.ExecuteAsync<SybeVoResponse>(request).ConfigureAwait(false);
          return response.DataObject;
        }

        // http://{CommerceDomain}/Commerce//SybeVo/insertEventRegisTransaction?eventIdData={{eventIdData}}&custNameData={{custNameData}}&custPhoneData={{custPhoneData}}&custEmailData={{custEmailData}}&itemIdData={{itemIdData}}&qtyData={{qtyData}}&transactionIdData={{transactionIdData}}&receiptIdData={{receiptIdData}}
        [HttpGet]
        [Authorization(CommerceRoles.Customer, CommerceRoles.Device, CommerceRoles.Employee, CommerceRoles.Application)]
        public async Task<SybeVoTransactionEntity> insertEventRegisTransaction(IEndpointContext context, string eventIdData, string custNameData, string custPhoneData, string custEmailData, string itemIdData, string qtyData, string transactionIdData, string receiptIdData,string myValueIdData)
        {            
            // All nine values are passed as raw strings, including the quantity; any parsing or
            // checking is left to the handler of SybeVoTransactionInsertRequest.
            SybeVoTransactionInsertRequest request = new SybeVoTransactionInsertRequest(eventIdData, custNameData, custPhoneData, custEmailData, itemIdData, qtyData, transactionIdData, receiptIdData, myValueIdData);
            var response = await context.ExecuteAsync<SybeVoTransactionInsertResponse>(request).ConfigureAwait(false);
            return response.eventRegistrationTransEntities;
        }

        //http://{CommerceDomain}/Commerce/SybeVo/getPricebyEventId?itemIdData={{itemIdData}}&eventIdData={{eventIdData}}
        [HttpGet]
        [Authorization(CommerceRoles.Customer, CommerceRoles.Device, CommerceRoles.Employee, CommerceRoles.Application, CommerceRoles.Anonymous, CommerceRoles.Storefront)]
        public async Task<PagedResult<SybeVoPriceEntity>> getPricebyEventId(IEndpointContext context, string eventIdData, string itemIdData)
        {
            QueryResultSettings queryResultSettings = QueryResultSettings.SingleRecord;
            queryResultSettings.Paging = new PagingInfo(10);

            // Query parameters bind by name, so their order in the URL does not matter; the
            // request takes the event id first.
            SybeVoGetPriceRequest request = new SybeVoGetPriceRequest(eventIdData, itemIdData)
            {
                QueryResultSettings = queryResultSettings
            };
            var response = await context.ExecuteAsync<SybeVoGetPriceResponse>(request).ConfigureAwait(false);
            return response.DataObject;
        }
    }
}
