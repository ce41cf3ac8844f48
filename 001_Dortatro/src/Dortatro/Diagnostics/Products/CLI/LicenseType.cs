/*
 * License source kinds; NoLicense is zero, the default value.
 */
namespace Dortatro.Diagnostics.Products.CLI
{
	public enum LicenseType
	{
		NoLicense,
		LicenseINI,
		LicenseCFG,
		LicenseTEM
	}
}
