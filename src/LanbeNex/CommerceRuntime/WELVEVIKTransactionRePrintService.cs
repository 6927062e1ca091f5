/*
 * Answers the reprint insert request by forwarding its two ids to a realtime extension method
 * named WELVEVIKInsertMyvaluePoint, not to the channel database. The realtime response is awaited
 * but not read, and the handler returns the request's own transaction id.
 */
namespace LanbeNex.CommerceRuntime
{
  using GalroNix.CommnerceRuntime;
  using Microsoft.Dynamics.Commerce.Runtime;
  using Microsoft.Dynamics.Commerce.Runtime.Messages;
  using Microsoft.Dynamics.Commerce.Runtime.RealtimeServices.Messages;
  using System;
  using System.Collections.Generic;
  using System.Threading.Tasks;
  
  internal class WELVEVIKTransactionRePrintService : IRequestHandlerAsync
  {
    public IEnumerable<Type> SupportedRequestTypes
    {
      get
      {
        return new[]
        {
          typeof(WELVEVIKTransactionRePrintInsertRequest)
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
      
      // Only this exact request type is handled; anything else falls through to
      // NotSupportedException.
      if (reqType == typeof(WELVEVIKTransactionRePrintInsertRequest))
      {
        return await insertData((WELVEVIKTransactionRePrintInsertRequest)request);
      }
      
      string message = string.Format(System.Globalization.CultureInfo.InvariantCulture, "Request '{0}' is not supported.", reqType);
      throw new NotSupportedException(message);
    }
    
    private async Task<Response> insertData(WELVEVIKTransactionRePrintInsertRequest request)
    {
      ThrowIf.Null(request, "request");
      // The arguments are positional: transaction id, then myvalue id, then the literal 0, and the
      // receiving method must expect that order.
      InvokeExtensionMethodRealtimeRequest extensionRequest = new InvokeExtensionMethodRealtimeRequest("WELVEVIKInsertMyvaluePoint", request.TransactionId, request.MyvalueId, 0);
      // Awaiting the call means a failed realtime call surfaces as an exception before any
      // response is built.
      await request.RequestContext.ExecuteAsync<InvokeExtensionMethodRealtimeResponse>(extensionRequest).ConfigureAwait(false);
      return new WELVEVIKTransactionRePrintInsertResponse(request.TransactionId);
    }
  }
}
