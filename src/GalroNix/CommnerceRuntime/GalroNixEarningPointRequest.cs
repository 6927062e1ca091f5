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
    /// Request to earn loyalty points for a transaction.
    /// </summary>
    [DataContract]
    internal class GalroNixEarningPointRequest : Request
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GalroNixEarningPointRequest" /> class.
        /// </summary>
        public GalroNixEarningPointRequest(string transId, string amount, string exchangeRate, string outletID, string referenceNo, string valueID, string accountNum, string adjustedReferenceNo,string adjustmentType)
        {
            // Every value is kept exactly as passed, with no null check or parsing; any conversion
            // of the amount or rate strings happens where the request is handled.
            this.TransId = transId;
            this.Amount = amount;
            this.ExchangeRate = exchangeRate;
            this.OutletID = outletID;
            this.ReferenceNo = referenceNo;
            this.ValueID = valueID;
            this.AccountNum = accountNum;
            this.AdjustedReferenceNo = adjustedReferenceNo;
            this.AdjustmentType = adjustmentType;
        }

        /// <summary>
        /// The setters are private, so the request cannot change after it is built and every value
        /// has to be given to the constructor.
        /// </summary>
        public string TransId { get; private set; }
        public string Amount { get; private set; }
        /// <summary>
        /// The exchange rate arrives as a string like the amount, so any number format is up to the
        /// caller.
        /// </summary>
        public string ExchangeRate { get; private set; }
        public string OutletID { get; private set; }
        public string ReferenceNo { get; private set; }
        public string ValueID { get; private set; }
        public string AccountNum { get; private set; }
        /// <summary>
        /// The adjustment fields tie this earning to an earlier reference number.
        /// </summary>
        public string AdjustedReferenceNo { get; private set; }
        public string AdjustmentType { get; private set; }

    }

    /// <summary>
    /// Response to an earning points request.
    /// </summary>
    internal class GalroNixEarningPointResponse : Response
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GalroNixEarningPointResponse" /> class.
        /// </summary>
        /// <param name="dataobject">Instance of the Entity.</param>
        public GalroNixEarningPointResponse(GalroNixEntity dataobject)
        {
            // Any entity, including null, is accepted; callers should check the Result and Error
            // fields before they use it.
            this.DataObject = dataobject;
        }

        /// <summary>
        /// Gets instance of the Entity.
        /// </summary>
        [DataMember]
        public GalroNixEntity DataObject { get; private set; }
    }
}
