namespace DortaTro.Interfaces.WebServices.SmartJobsList
{
	/// <summary>
	///     This factory creates a Smart Jobs List lookup service according to whether it is to serve a demo vehicle scenario or not.
	/// </summary>
	public interface ISmartJobsListLookupServiceFactory
	{
		/// <summary>
		///     Create a Smart Jobs List lookup service instance.
		/// </summary>
		/// <param name="isDemoVehicle">
		///     Whether the service is to serve a demo vehicle.
		/// </param>
		ISmartJobsListLookupService CreateSmartJobsListLookupService(bool isDemoVehicle);
	}
}
