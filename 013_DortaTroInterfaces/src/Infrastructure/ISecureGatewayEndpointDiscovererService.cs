/*
 * Returns named endpoint URIs for the secure gateway of a given OEM id.
 */
using System;
using System.Collections.Generic;

namespace DortaTro.Interfaces.Infrastructure
{
	public interface ISecureGatewayEndpointDiscovererService
	{
		IDictionary<string, Uri> GetSecureGatewayEndpoints(string oemId);
	}
}
