namespace LanbeNex.CommerceRuntime
{
    using System.Runtime.Serialization;
    using Microsoft.Dynamics.Commerce.Runtime.DataModel;
    using Microsoft.Dynamics.Commerce.Runtime.Messages;

    /// <summary>
    /// Represents a request that retrieves the payment EDC connector settings.
    /// </summary>
    [DataContract]
    public class WELVEVIKPaymentEDCConnectorRequest : Request
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WELVEVIKPaymentEDCConnectorRequest"/> class.
        /// </summary>
        /// <param name="NameData">The connector name.</param>
        public WELVEVIKPaymentEDCConnectorRequest(string NameData)
        {
            // Connector name, forwarded as the first argument of the head office call.
            this.NameData = NameData;
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        [DataMember]
        public string NameData { get; private set; }
    }

    /// <summary>
    /// Represents the response that contains the payment EDC connector entity.
    /// </summary>
    public class WELVEVIKPaymentEDCConnectorResponse : Response
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WELVEVIKPaymentEDCConnectorResponse" /> class.
        /// </summary>
        /// <param name="EDCConnectorEntity">The connector entity.</param>
        public WELVEVIKPaymentEDCConnectorResponse(WELVEVIKPaymentEDCConnectorEntity EDCConnectorEntity)
        {
            // May hold an entity with only some fields set; see the handler.
            this.EDCConnectorEntity = EDCConnectorEntity;
        }

        /// <summary>
        /// Gets the connector entity.
        /// </summary>
        [DataMember]
        public WELVEVIKPaymentEDCConnectorEntity EDCConnectorEntity { get; private set; }
    }
}
