using System;
using System.Collections.Generic;

namespace DortaTro.Interfaces.M1DiscoveryService
{
	/// <summary>
	/// This is used to create the wcfClient for the M1 VehicleId service by returning the Dictionary of endpoints and 
    /// other information from the M1 discovery service.
	/// </summary>
	public interface IM1DiscoveryService
	{
	    /// <summary>
	    /// Returns a Dictionary of endpoint addresses and other information from the M1 discovery service. Also affects the WCF client endpoints
	    /// to use the values in the returned Dictionary.
	    /// </summary>
	    /// <returns>A dictionary of endpoint addresses and other information from the M1 discovery service.</returns>
	    IDictionary<string, Uri> GetEndpoints(Uri discoveryEndpoint, IEnumerable<string> endpointsToDiscover);
	}
}
