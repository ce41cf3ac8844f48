/*
 * Read-only view of one product's license data: identity, bundle, sale state, dates, versions,
 * message flags and status enums, plus PropertyStatus mapping a string to a LicenseError.
 */
using System;
using System.Collections.Generic;

namespace Dortatro.Diagnostics.Products.CLI
{
	public interface ILicenseInfo
	{
		string ProductName{get;}

		string Bundle{get;}

		int Size{get;}

		string Build_DID{get;}

		string Bundle_DID{get;}

		SaleStatus SaleStatus{get;}

		string Market{get;}

		/// <summary>
		/// Timeout, BundleSaleDate, FTADate and PreSaleCustomerMessageTimeout are nullable, so
		/// callers must handle a missing date.
		/// </summary>
		DateTime? Timeout{get;}

		DateTime? BundleSaleDate{get;}

		bool IsBundleSaleFree{get;}

		DateTime? FTADate{get;}

		Version ReleaseVersion{get;}

		Version BuildVersion{get;}

		string Language{get;}

		bool IsEUROEnabled{get;}

		LicenseStatus LicenseStatus{get;}

		AuthenticationStatus AuthenticationStatus{get;}

		string NationalAccountCustomerId{get;}

		bool DisplayNotPaidInFullMessage{get;}

		bool NationalAccountRenewMode{get;}

		bool DisplaySubsExpiredMessageStatus{get;}

		LicenseType LicenseType{get;}

		string BundleUpgradeFromVersion{get;}

		DateTime? PreSaleCustomerMessageTimeout{get;}

		bool IsUTF8Encoded{get;}

		Dictionary<string, LicenseError> PropertyStatus{get;}
	}
}
