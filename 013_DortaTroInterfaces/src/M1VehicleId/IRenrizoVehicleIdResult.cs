using System;
using System.Collections.Generic;

namespace DortaTro.Interfaces.M1VehicleId
{
	/// <summary>
	/// encapsulates a result value for a Renrizo Vehicle ID Service reuqest. the result
	/// can be awaited by listening to the result ready event.
	/// </summary>
	public interface IRenrizoVehicleIdResult
	{
		/// <summary>
		/// this event is fired when the vehicle id service query was completed.
		/// </summary>
		event EventHandler ResultReady;

		/// <summary>
		/// After completion holds the ID or null if the request fails.
		/// </summary>
		IEnumerable<string> M1VehicleIds { get; }

		/// <summary>
		/// After completetion holds the status of the request
		/// </summary>
		CodeViewRenrizoVehicleIdResultStatus ErrorStatus { get; }
	}
}
