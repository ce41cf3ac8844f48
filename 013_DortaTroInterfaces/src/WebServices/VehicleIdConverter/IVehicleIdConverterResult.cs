using DortaTro.Interfaces.WebServices.Common;
using System;
using System.Collections.Generic;
using Dortatro.WebServices.Data;

namespace DortaTro.Interfaces.WebServices.VehicleIdConverter
{
    /// <summary>
    ///	Container for result from call to <see cref="IVehicleIdConverterLookupService.Convert"/>.
    /// All values returned from class are final or have proper defaults until ResultReady event is fired.
    /// </summary>
    /// <seealso cref="IVehicleIdConverterLookupService"/>
    public interface IVehicleIdConverterResult
	{
	    /// <summary>
	    ///	Event is fired when the result has been processed and the <see cref="VehicleConfigurations"/> and
        /// <see cref="Status"/> properties are final.
	    /// </summary>
	    event EventHandler ResultReady;
	    /// <summary>
		///	A list of all the vehicle configurations returned by the remote service.
	    ///	</summary>
	    /// <remarks>Only valid when <see cref="Status"/> is <see cref="VehicleIdConverterResultStatus.Success"/>.</remarks>
	    IEnumerable<VehicleConfiguration> VehicleConfigurations { get; }
	    /// <summary>
	    ///	Final <see cref="VehicleIdConverterResultStatus"/> of the call to <see cref="IVehicleIdConverterLookupService.Convert"/>.
	    ///	</summary>
	    VehicleIdConverterResultStatus Status { get; }
	    /// <summary>
	    ///	Reason for a status result of <see cref="VehicleIdConverterResultStatus.Failed"/>.
	    ///	</summary>
	    WebServicesErrorStatus ErrorStatus { get; }
	}
}
