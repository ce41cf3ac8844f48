/*
 * Reads the product, bundle, build number and market strings.
 */
namespace DortaTro.Interfaces.SystemSettings
{
	public interface ILicenseInformation
	{
		string GetProductName();
		string GetBundleName();
		string GetBuildNumber();
		string GetMarket();
	}
}
