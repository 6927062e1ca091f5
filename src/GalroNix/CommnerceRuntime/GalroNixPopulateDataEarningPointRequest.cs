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
    /// Request to populate the data for earning loyalty points.
    /// </summary>
    [DataContract]
    internal class GalroNixPopulateDataEarningPointRequest : Request
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GalroNixPopulateDataEarningPointRequest" /> class.
        /// </summary>
        public GalroNixPopulateDataEarningPointRequest(string transId, string amount, string exchangeRate, string outletID, string referenceNo, string valueID, string accountNum)
        {
            // This carries the same fields as the earning request, without the adjustment fields,
            // and every value is kept as given.
            this.TransId = transId;
            this.Amount = amount;
            this.ExchangeRate = exchangeRate;
            this.OutletID = outletID;
            this.ReferenceNo = referenceNo;
            this.ValueID = valueID;
            this.AccountNum = accountNum;
        }

        public string TransId { get; private set; }
        public string Amount { get; private set; }
        /// <summary>
        /// Amount and exchange rate stay strings, so their number format is whatever the caller
        /// sends.
        /// </summary>
        public string ExchangeRate { get; private set; }
        public string OutletID { get; private set; }
        public string ReferenceNo { get; private set; }
        public string ValueID { get; private set; }
        public string AccountNum { get; private set; }

    }

    /// <summary>
    /// Response to a populate earning points data request.
    /// </summary>
    internal class GalroNixPopulateDataEarningPointResponse : Response
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GalroNixPopulateDataEarningPointResponse" /> class.
        /// </summary>
        /// <param name="dataobject">Instance of the Entity.</param>
        public GalroNixPopulateDataEarningPointResponse(GalroNixEntity dataobject)
        {
            // The entity returned here is the same type the earning response carries.
            this.DataObject = dataobject;
        }

        /// <summary>
        /// Gets instance of the Entity.
        /// </summary>
        [DataMember]
        public GalroNixEntity DataObject { get; private set; }
    }
}
