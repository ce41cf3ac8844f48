/*
 * Subscription kinds for OneSearchPlus login, with Unknown as the zero default.
 */
namespace DortaTro.Interfaces.IntelligentDiagnostics.OneSearchPlus
{
	public enum SubscriptionType
    {
        Unknown,
        ShopkeyPro,
        ProDemand
    }
}
