namespace DortaTro.Interfaces.WebServices.SubscriptionService
{
	/// <summary>
	///		This service class validates that a device has an active subscription.
	/// </summary>
	public interface ISubscriptionService
	{
		/// <summary>
		///		Check if Scanner device serial number has a subscription.
		/// </summary>
		/// <returns>An object containing information about the service call, and access to the result.</returns>
		ISubscriptionServiceResult CheckSubscription();
	}
}
