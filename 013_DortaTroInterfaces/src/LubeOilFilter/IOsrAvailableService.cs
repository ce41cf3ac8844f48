using System;

namespace DortaTro.Interfaces.LubeOilFilter
{
	/// <summary>
	/// The service allows to check, whether the OsR for Lube Oil is available. Modules
	/// that use the OsR should check this state and modify their UI based on the availability
	/// by disabling the buttons for the OsR.
	/// </summary>
	/// <remarks>
	/// The interface is intended to be used in the native execution context the Lube Oil Filter
	/// module is intended for. Refere to the interface provided by the Lube Oil Filter resets
	/// to deal with its external interface.
	/// </remarks>
	public interface IOsrAvailableService
	{
		/// <summary>
		/// Gets a value indicating whether the OsR is available  (and thus Internet is send) or not.
		/// </summary>
		Boolean IsOsrAvailable { get; }
	}
}
