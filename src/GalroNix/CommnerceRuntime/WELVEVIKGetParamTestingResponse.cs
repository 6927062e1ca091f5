/*
 * A response wrapping one WELVEVIKTestingEntity, which the constructor receives and which is
 * exposed read-only as the serialized DataObject.
 */
using Microsoft.Dynamics.Commerce.Runtime.DataModel;
using System.Runtime.Serialization;
using Microsoft.Dynamics.Commerce.Runtime.Messages;


namespace GalroNix.CommnerceRuntime
{
    class WELVEVIKGetParamTestingResponse : Response
    {
        /// <summary>
        /// Holds a single WELVEVIKTestingEntity in DataObject.
        /// </summary>
        public WELVEVIKGetParamTestingResponse(WELVEVIKTestingEntity dataobject)
        {
            DataObject = dataobject;
        }

        /// <summary>
        /// The private setter means only the constructor assigns this, so the response stays fixed
        /// once it is built.
        /// </summary>
        [DataMember]
        public WELVEVIKTestingEntity DataObject
        {
            get;
            private set;
        }
    }
}
