/*
 * Sale states of a unit; ToBeSold is zero, the default.
 */
namespace Dortatro.Diagnostics.Products.CLI
{
	public enum SaleStatus
	{
		ToBeSold,
		PostCustomerSale,
		TradedIn,
		Loaner,
		Demo,
		NationalAccount,
		DemoLoanerConverted,
		Nag_Subscription
	}
}
