using System.Runtime.Serialization;

namespace GalroNix.CommnerceRuntime
{
    /// <summary>
    /// Plain property bag for a member record. The lower-case property names are used exactly as
    /// declared, so renaming one changes the member name seen by anything that serializes or binds
    /// to it. The point balance is a whole number held in an int.
    /// </summary>
    public class GalroNixContract
    {
        ///<summary>
        /// Gets the member ID.
        ///</summary>
        [DataMember]
        public string id { get; set; }

        ///<summary>
        /// Gets the MyValue ID.
        ///</summary>
        [DataMember]
        public string valueID { get; set; }

        ///<summary>
        /// Gets the KGMyValue ID.
        ///</summary>
        [DataMember]
        public string kgValueID { get; set; }

        ///<summary>
        /// Gets First Name MyValue User.
        ///</summary>
        [DataMember]
        public string firstName { get; set; }

        ///<summary>
        /// Gets Last Name MyValue User.
        ///</summary>
        [DataMember]
        public string lastName { get; set; }

        ///<summary>
        /// Gets Email MyValue User.
        ///</summary>
        [DataMember]
        public string email { get; set; }

        ///<summary>
        /// Gets Phone MyValue User.
        ///</summary>
        [DataMember]
        public string phone { get; set; }

        ///<summary>
        /// Gets Mobile Phone MyValue User.
        ///</summary>
        [DataMember]
        public string mobilePhone { get; set; }

        ///<summary>
        /// Gets Address MyValue User.
        ///</summary>
        [DataMember]
        public string address { get; set; }

        ///<summary>
        /// Gets balance point member.
        ///</summary>
        [DataMember]
        public int point { get; set; }

        ///<summary>
        /// Gets detail string.
        ///</summary>
        [DataMember]
        public string detail { get; set; }
    }
}
