/*
 * Request with no fields of its own; callers set only the inherited query result settings.
 */
using Microsoft.Dynamics.Commerce.Runtime.Messages;
using System.Runtime.Serialization;

namespace LanbeNex.CommerceRuntime
{
    [DataContract]
    public sealed class WELVEVIKCommerceSetupRequest : Request
    {
		public WELVEVIKCommerceSetupRequest()
		{
		}

	}
}
