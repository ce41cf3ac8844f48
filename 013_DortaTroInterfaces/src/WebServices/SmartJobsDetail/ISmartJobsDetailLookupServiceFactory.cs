namespace DortaTro.Interfaces.WebServices.SmartJobsDetail
{
	/// <summary>
	///     This factory creates a Smart Jobs Detail lookup service according to whether it is to serve a demo vehicle scenario or not.
	/// </summary>
	public interface ISmartJobsDetailLookupServiceFactory
	{
		/// <summary>
		///     Create a Smart Jobs Detail lookup service instance.
		/// </summary>
		/// <param name="isDemoVehicle">
		///     Whether the service is to serve a demo vehicle.
		/// </param>
		ISmartJobsDetailLookupService CreateSmartJobsDetailLookupService(bool isDemoVehicle);
	}
}
