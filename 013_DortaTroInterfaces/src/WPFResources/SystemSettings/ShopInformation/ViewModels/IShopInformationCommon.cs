/*
 * A common set of editable shop profile fields, all settable strings: name, address, city, state,
 * zip, phone, fax, slogan, comment, manager name and title, email and web page.
 */
namespace DortaTro.Interfaces.WPFResources.SystemSettings.ShopInformation.ViewModels
{
    public interface IShopInformationCommon
    {
        string ShopName { get; set; }
        string Address { get; set; }
        string City { get; set; }
        string State { get; set; }
        string Zip { get; set; }
        string Phone { get; set; }
        string Fax { get; set; }
        string Slogan { get; set; }
        string Comment { get; set; }
        string ManagerName { get; set; }
        string ManagerTitle { get; set; }
        string Email { get; set; }
        string WebPage { get; set; }
    }
}
