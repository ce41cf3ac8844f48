/*
 * Carries the customer details the registration form collects, as plain strings exposed through
 * the IUserInfo interface.
 */
namespace TALTANOR.Update
{
    using TALTANOR.Update.Interface;

    /// <summary>
    /// The customer details the registration form fills in.
    /// </summary>
    public class CustomerData : IUserInfo
    {
        /// <summary>
        /// Each property is a bare auto-property with no checks or defaults, so it starts null and
        /// keeps whatever value is set, including empty text.
        /// </summary>
        public string DistributorCode { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string ShopName { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string City { get; set; }
        public string ProvinceStateRegion { get; set; }
        public string PostalCode { get; set; }
        public string Country { get; set; }
        public string PhoneNumber { get; set; }
        public string FaxNumber { get; set; }
        public string Email { get; set; }
    }
}
