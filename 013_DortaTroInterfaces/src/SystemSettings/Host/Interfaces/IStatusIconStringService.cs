using DortaTro.Interfaces.PeripheralManager;

namespace DortaTro.Interfaces.SystemSettings.Host.Interfaces
{
	/// <summary>
	/// Presenter for Screen Report View
	/// </summary>
	public interface IStatusIconStringService
	{
		/// <summary>
		/// Returns the status icon string for a device.
		/// </summary>
		string GetStatusIconString(IPeripheralDevice device);
	}
}
