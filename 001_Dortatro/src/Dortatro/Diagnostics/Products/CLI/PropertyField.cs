/*
 * Names license fields matching ILicenseInfo members except LicenseType and PropertyStatus; Market
 * comes before SaleStatus here, so the order differs from the interface.
 */
namespace Dortatro.Diagnostics.Products.CLI
{
	public enum PropertyField
	{
		ProductName,
		Bundle,
		Size,
		Build_DID,
		Bundle_DID,
		Market,
		SaleStatus,
		Timeout,
		BundleSaleDate,
		IsBundleSaleFree,
		FTADate,
		ReleaseVersion,
		BuildVersion,
		Language,
		IsEUROEnabled,
		LicenseStatus,
		AuthenticationStatus,
		NationalAccountCustomerId,
		DisplayNotPaidInFullMessage,
		NationalAccountRenewMode,
		DisplaySubsExpiredMessageStatus,
		BundleUpgradeFromVersion,
		PreSaleCustomerMessageTimeout,
		IsUTF8Encoded
	}
}
