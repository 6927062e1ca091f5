/*
 * A runtime request carrying the nine strings that SybeVoService.insertEventTransaction needs to
 * record an event registration, all set once through the constructor. The values stay strings
 * here. The service converts qtyData to int and passes the rest straight into stored procedure
 * parameters.
 */
using System.Runtime.Serialization;
using Microsoft.Dynamics.Commerce.Runtime.DataModel;
using Microsoft.Dynamics.Commerce.Runtime.Messages;

namespace SybeVo.CommerceRuntime
{
    [DataContract]
    class SybeVoTransactionInsertRequest : Request
    {
        /// <summary>
        /// All nine parameters are strings, so the compiler does not catch two swapped arguments.
        /// The order is event id, name, phone, email, item, quantity, transaction id, receipt id
        /// and customer id.
        /// </summary>
        public SybeVoTransactionInsertRequest(string eventIdData, string custNameData, string custPhoneData, string custEmailData, string itemIdData, string qtyData, string transactionIdData, string receiptIdData, string custIdData)
        {
            this.eventIdData = eventIdData;
            this.custNameData = custNameData;
            this.custPhoneData = custPhoneData;
            this.custEmailData = custEmailData;
            this.itemIdData = itemIdData;
            this.qtyData = qtyData;
            this.transactionIdData = transactionIdData;
            this.receiptIdData = receiptIdData;
            this.custIdData = custIdData;
        }

        public string eventIdData
        {
            get;
            private set;
        }

        public string custNameData
        {
            get;
            private set;
        }

        public string custPhoneData
        {
            get;
            private set;
        }

        public string custEmailData
        {
            get;
            private set;
        }

        public string itemIdData
        {
            get;
            private set;
        }
        
        /// <summary>
        /// This is kept as text. The service's Convert.ToInt32 turns null into 0 and throws
        /// FormatException on text that is not a whole number.
        /// </summary>
        public string qtyData
        {
            get;
            private set;
        }

        public string transactionIdData
        {
            get;
            private set;
        }

        public string receiptIdData
        {
            get;
            private set;
        }

        /// <summary>
        /// An empty string skips the customer lookup in the service; any other value, null
        /// included, triggers it.
        /// </summary>
        public string custIdData
        {
            get;
            private set;
        }

    }
}
