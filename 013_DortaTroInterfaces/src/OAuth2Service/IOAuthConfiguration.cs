using System;
using System.Security;

namespace DortaTro.Interfaces.OAuth2Service
{
	/// <summary>
	/// provides the configuration settings for a OAuth2 Service that uses them to
	/// access Discovery and Token Service.
	/// </summary>
	public interface IOAuthConfiguration
	{
		/// <summary>
		/// Values for reaching the discovery and token services. The secret is kept as a
		/// SecureString.
		/// </summary>
		Uri DiscoveryApi { get; }

		string DeviceFamilyId { get; }
		
		string ClientId { get; }		
		
		SecureString ClientSecret { get; }
				
		string BundleNumber { get; }
	}
}
