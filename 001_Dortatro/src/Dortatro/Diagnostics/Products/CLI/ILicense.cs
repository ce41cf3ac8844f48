using System;

namespace Dortatro.Diagnostics.Products.CLI
{
	/// <summary>
	/// A loaded licence, as returned by License.LoadLicense. Dispose releases it.
	/// </summary>
	public interface ILicense : ILicenseInfo, IDisposable
	{
	}
}
