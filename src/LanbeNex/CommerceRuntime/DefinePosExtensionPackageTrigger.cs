using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Dynamics.Commerce.Runtime;
using Microsoft.Dynamics.Commerce.Runtime.DataModel;
using Microsoft.Dynamics.Commerce.Runtime.Messages;

namespace LanbeNex.CommerceRuntime
{
	/// <summary>
	/// Adds this extension's package definition whenever the runtime lists extension packages.
	/// </summary>
	public class DefinePosExtensionPackageTrigger : IRequestTriggerAsync
	{
		#region IRequestTriggerAsync Members

		/// <summary>
		/// Gets the supported requests for this trigger.
		/// </summary>
		public IEnumerable<Type> SupportedRequestTypes
		{
			// Only the package-definitions request triggers this, so the cast in OnExecuted can
			// rely on the response type.
			get { return new[] { typeof(GetExtensionPackageDefinitionsRequest) }; }
		}

		/// <summary>
		/// Event fired when the request is being executed.
		/// </summary>
		/// <param name="request">The request.</param>
		/// <param name="response">The response.</param>
		/// <returns>The asynchronous task.</returns>
		public async Task OnExecuted(Request request, Response response)
		{
			ThrowIf.Null(request, "request");
			ThrowIf.Null(response, "response");

			// A direct cast: any other response type throws InvalidCastException instead of being
			// skipped.
			var getExtensionsResponse = (GetExtensionPackageDefinitionsResponse)response;
			var extensionPackageDefinition = new ExtensionPackageDefinition();
			extensionPackageDefinition.Name ="WELVEVIKRetCommerce.Extensions";
			extensionPackageDefinition.Publisher = "Selsaza";
			extensionPackageDefinition.IsEnabled = true;
			// The definition is appended on every execution, and nothing here checks for a
			// duplicate.
			getExtensionsResponse.ExtensionPackageDefinitions.Add(extensionPackageDefinition);
		}

		/// <summary>
		/// Event fired before the request is executed.
		/// </summary>
		/// <param name="request">The request.</param>
		/// <returns>The asynchronous task.</returns>
		public Task OnExecuting(Request request)
		{
			// Nothing to do before execution; all the work happens in OnExecuted after the
			// response exists.
			return Task.CompletedTask;
		}

		#endregion IRequestTriggerAsync Members
	}
}
