namespace GalroNix.CommnerceRuntime
{
    using System.Runtime.Serialization;
    using Microsoft.Dynamics.Commerce.Runtime;
    using Microsoft.Dynamics.Commerce.Runtime.Messages;
    using Microsoft.Dynamics.Commerce.Runtime.Services.Messages;
    using Microsoft.Dynamics.Commerce.Runtime.DataAccess;
    using Microsoft.Dynamics.Commerce.Runtime.DataModel;
    using Microsoft.Dynamics.Commerce.Runtime.DataServices.Messages;
    using Newtonsoft.Json;

    /// <summary>
    /// Request to return loyalty points for a returned transaction.
    /// </summary>
    [DataContract]
    internal class GalroNixReturnPointRequest : Request
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GalroNixReturnPointRequest" /> class.
        /// </summary>
        public GalroNixReturnPointRequest(string transId, string amount, string exchangeRate, string outletID, string referenceNo, string adjustedReferenceNo, string adjustmentType, string valueID, string accountNum)
        {
            // The constructor takes adjustmentType before valueID but stores it last; callers must
            // follow the parameter order and not the property order.
            this.TransId = transId;
            this.Amount = amount;
            this.ExchangeRate = exchangeRate;
            this.OutletID = outletID;
            this.ReferenceNo = referenceNo;
            this.AdjustedReferenceNo = adjustedReferenceNo;
            this.ValueID = valueID;
            this.AccountNum = accountNum;
            this.AdjustmentType = adjustmentType;
        }

        public string TransId { get; private set; }
        public string Amount { get; private set; }
        public string ExchangeRate { get; private set; }
        public string OutletID { get; private set; }
        public string ReferenceNo { get; private set; }
        /// <summary>
        /// The adjusted reference number ties this return to the original earning's reference.
        /// </summary>
        public string AdjustedReferenceNo { get; private set; }
        public string ValueID { get; private set; }
        public string AccountNum { get; private set; }
        public string AdjustmentType { get; private set; }

    }

    /// <summary>
    /// Response to a return points request.
    /// </summary>
    internal class GalroNixReturnPointResponse : Response
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GalroNixReturnPointResponse" /> class.
        /// </summary>
        /// <param name="dataobject">Instance of the Entity.</param>
        public GalroNixReturnPointResponse(GalroNixEntity dataobject)
        {
            this.DataObject = dataobject;
        }

        /// <summary>
        /// Gets instance of the Entity.
        /// </summary>
        [DataMember]
        public GalroNixEntity DataObject { get; private set; }
    }
}
