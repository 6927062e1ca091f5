/*
 * Response message that reports a single yes/no validity result, fixed at construction and exposed
 * read-only for serialization.
 */
using Microsoft.Dynamics.Commerce.Runtime.Messages;
using System.Runtime.Serialization;


namespace GalroNix.CommnerceRuntime
{
    internal class GalroNixUpdateCartResponse : Response
    {
        public GalroNixUpdateCartResponse(bool isvalid)
        {
            this.IsValid = isvalid;
        }

        [DataMember]
        public bool IsValid { get; private set; }
    }
}
