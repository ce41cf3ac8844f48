/*
 * Reached through IUpdateEx.UserInfo, so a check's answer can carry these details. Every member is
 * a read-write string with no checks of its own.
 */
namespace TALTANOR.Update.Interface
{
    /// <summary>
    /// The customer details sent with a device registration.
    /// </summary>
    public interface IUserInfo
    {
        string DistributorCode { get; set; }
        string FirstName { get; set; }
        string LastName { get; set; }
        string ShopName { get; set; }
        string Address1 { get; set; }
        string Address2 { get; set; }
        string City { get; set; }
        string ProvinceStateRegion { get; set; }
        string PostalCode { get; set; }
        string Country { get; set; }
        string PhoneNumber { get; set; }
        string FaxNumber { get; set; }
        string Email { get; set; }
    }
}
