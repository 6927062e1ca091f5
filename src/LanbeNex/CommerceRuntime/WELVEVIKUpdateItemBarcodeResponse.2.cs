namespace LanbeNex.CommerceRuntime
{   
    using System.Runtime.Serialization;
    using Microsoft.Dynamics.Commerce.Runtime.Messages;

    public class WELVEVIKUpdateItemBarcodeResponse : Response
    {
        public WELVEVIKUpdateItemBarcodeResponse(string mssgret)
        {
            this.mssge = mssgret;
        }

        [DataMember]
        public string mssge { get; private set; }
    }
}
