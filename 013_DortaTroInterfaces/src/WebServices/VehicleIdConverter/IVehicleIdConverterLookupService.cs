using DortaTro.Interfaces.WebServices.Common;

namespace DortaTro.Interfaces.WebServices.VehicleIdConverter
{
	/// <summary>
	///    Defines the method that is to be used to IVehicleIdConverter lookup web service callers only;
	///    a concrete class should implement it.
	/// </summary>
	public interface IVehicleIdConverterLookupService
	{
		/// <summary>
		/// Returns at once; callers wait for ResultReady on the result before reading it.
		/// </summary>
		IVehicleIdConverterResult Convert(VehicleIdConverterSource source, VehicleIdConverterTarget target);
	}
}
