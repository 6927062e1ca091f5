namespace SybeVo.CommerceRuntime
{
    using System.Runtime.Serialization;
    using Microsoft.Dynamics.Commerce.Runtime.Messages;

    /// <summary>
    /// With no access modifier the class is internal, so only code in this assembly, such as
    /// SybeVoController, can build it.
    /// </summary>
    [DataContract]
    class SybeVoGetPriceRequest : Request
    {
        //
        // Summary:
        //     Constructor SybeVoGetPriceRequest.
        //
        // Parameters:
        //   eventIdData:
        //     Event identifier.
        //
        //   itemIdData:
        //     Item number.
        public SybeVoGetPriceRequest(string eventIdData, string itemIdData)
        {
            // Both values are stored as given, null included. Any null checking happens elsewhere.
            this.eventIdData = eventIdData;
            this.itemIdData = itemIdData;
        }

        //
        // Summary:
        //     Get event identifier.
        public string eventIdData { get; private set; }

        //
        // Summary:
        //     Get item number.
        public string itemIdData { get; private set; }
    }
}
