/*
 * Warning bits combine with bitwise OR; for example 1 | 8 = 9 sets PreSaleCustomerMessage and
 * SubscriptionExpired together.
 */
using System;

namespace Dortatro.Diagnostics.Products.CLI
{
	[Flags]
	public enum PlatformWarningMessage
	{
		PreSaleCustomerMessage = 1,
		LicenseExpirationPreNotification = 2,
		LicenseExpirationPostNotification = 4,
		SubscriptionExpired = 8,
		ProductNotPaidInFull = 0x10
	}
}
