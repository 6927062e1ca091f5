using System.Runtime.Serialization;
using Microsoft.Dynamics.Commerce.Runtime.DataModel;
using Microsoft.Dynamics.Commerce.Runtime.Messages;

namespace LanbeNex.CommerceRuntime
{
    /// <summary>
    /// The response for delete barcode.
    /// </summary>
    public class WELVEVIKDeleteItemBarcodeResponse : Response
    {
        /// <summary>
        /// Get step request.
        /// </summary>
        /// <param name="mssgret">mssge</param>
        public WELVEVIKDeleteItemBarcodeResponse(string mssgret)
        {
            // mssge carries the outcome as text: either a success message or a not-found message,
            // both naming the barcode.
            mssge = mssgret;
        }

        /// <summary>
        /// hasil response.
        /// </summary>
        /// <returns></returns>
        [DataMember]
        public string mssge { get; private set; }
    }
}
