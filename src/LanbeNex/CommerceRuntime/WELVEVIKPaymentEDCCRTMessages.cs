namespace LanbeNex.CommerceRuntime
{
    using System.Runtime.Serialization;
    using Microsoft.Dynamics.Commerce.Runtime;
    using Microsoft.Dynamics.Commerce.Runtime.DataModel;
    using Microsoft.Dynamics.Commerce.Runtime.Messages;

    /// <summary>
    /// Represents a request that retrieves the card types of a tender type.
    /// </summary>
    [DataContract]
    public sealed class WELVEVIKPaymentEDCCRTRequest : Request
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WELVEVIKPaymentEDCCRTRequest"/> class.
        /// </summary>
        /// <param name="tenderTypeData">The tender type identifier.</param>
        public WELVEVIKPaymentEDCCRTRequest(string tenderTypeData)
        {
            // Bound to the @tendertypeid query parameter by the handler.
            this.tenderTypeData = tenderTypeData;
        }

        /// <summary>
        /// Gets the tender type identifier.
        /// </summary>
        [DataMember]
        public string tenderTypeData { get; private set; }
    }

    /// <summary>
    /// Represents the response that contains the card types.
    /// </summary>
    [DataContract]
    public class WELVEVIKPaymentEDCCRTResponse : Response
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WELVEVIKPaymentEDCCRTResponse" /> class.
        /// </summary>
        /// <param name="paymentEdcEntity">The card types.</param>
        public WELVEVIKPaymentEDCCRTResponse(PagedResult<CardTypeInfo> paymentEdcEntity)
        {
            // Holds card types read straight from the store tender type card table.
            this.paymentEdcEntity = paymentEdcEntity;
        }

        /// <summary>
        /// Gets the card types.
        /// </summary>
        [DataMember]
        public PagedResult<CardTypeInfo> paymentEdcEntity { get; private set; }
    }
}
