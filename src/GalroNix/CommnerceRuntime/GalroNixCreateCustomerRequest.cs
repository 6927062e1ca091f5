namespace GalroNix.CommnerceRuntime
{
    using System.Runtime.Serialization;
    using LanbeNex.CommerceRuntime;
    using Microsoft.Dynamics.Commerce.Runtime.DataModel;
    using Microsoft.Dynamics.Commerce.Runtime.Messages;
    using Microsoft.Dynamics.Commerce.Runtime.Services.Messages;

    /// <summary>
    /// Create customer data on MyValue service.
    /// </summary>
    [DataContract]
    internal class GalroNixCreateCustomerRequest : Request
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GalroNixCreateCustomerRequest" /> class.
        /// </summary>
        /// <param name="custAccount">Customer Account.</param>
        /// <param name="email">Email customer.</param>
        /// <param name="fullname">Full Name.</param>
        /// <param name="phone">Phone Number.</param>
        /// <param name="membershipName">Membership Name.</param>
        /// <param name="membershipNumber">Membership Number.</param>
        public GalroNixCreateCustomerRequest(
            string custAccount,
            string email,
            string fullname,
            string phone = "",
            string membershipName = "",
            string membershipNumber = "")
        {
            // Optional values default to empty strings, but an explicit null is stored as null.
            // Nothing here checks any field, and the order of the assignments does not matter.
            this.CustAccount = custAccount;
            this.Email = email;
            this.Phone = phone;
            this.FullName = fullname;
            this.MembershipName = membershipName;
            this.MembershipNumber = membershipNumber;
        }

        /// <summary>
        /// Private setters fix every value at construction, so code holding the request can read
        /// these fields but not change them.
        /// </summary>
        public string CustAccount { get; private set; }

        public string Email { get; private set; }

        public string Phone { get; private set; }

        public string FullName { get; private set; }

        public string MembershipName { get; private set; }

        public string MembershipNumber { get; private set; }
    }
}
