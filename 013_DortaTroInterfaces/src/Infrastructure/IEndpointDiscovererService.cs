using System;
using System.Collections.Generic;

namespace DortaTro.Interfaces.Infrastructure
{
	/// <summary>
	/// Provides access to downloaded Endpoint URIs from Renrizo.
	/// </summary>
	public interface IEndpointDiscovererService
	{
		/// <summary>
		/// Endpoints keyed by name as they were downloaded.
		/// </summary>
		IDictionary<string, Uri> GetEndpoints();
	}
}
