using System;
using Dortatro.Diagnostics.Products.CLI;

namespace TALTANOR.DeviceManagement
{
	/// <summary>
	/// Loads device licences through CLI (License.LoadLicense) on behalf of device management.
	/// </summary>
	public class LicenseProvider : IDisposable
	{
		private readonly LicenseUserIdentity _identity = new LicenseUserIdentity
		{
			Name = "TALTANOR",
			Address = Environment.MachineName,
			Application = "TALTANOR.DeviceManagement",
			ApplicationType = HostApplicationType.ClientApplication
		};

		/// <summary>
		/// Loads an INI licence (the licence file's contents) for the device serial.
		/// </summary>
		public ILicense LoadLicense(byte[] serial, byte[] licenseIni, NagIdentifier nagIdentifier)
		{
			return License.LoadLicense(_identity, serial, licenseIni, nagIdentifier);
		}

		/// <summary>
		/// Loads a CFG licence (Product.CFG, Build.CFG and content file contents) for the device serial.
		/// </summary>
		public ILicense LoadLicense(byte[] serial, byte[] productFile, byte[] buildFile, byte[] contentFile)
		{
			return License.LoadLicense(_identity, serial, productFile, buildFile, contentFile);
		}

		public void DisposeLicense(ILicense license)
		{
			license.Dispose();
		}

		public void Dispose()
		{
			// licences are disposed one by one through DisposeLicense
		}
	}
}
