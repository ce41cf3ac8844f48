using System;
using System.Collections.ObjectModel;

namespace DortaTro.Interfaces.PeripheralManager
{
	/// <summary>
	/// Peripheral Reprogramming Interface. This interface mainly provide the ability
	/// to notify the caller the necessary progress information while
	/// invoker could download the necessary file, copied into the specified target to
	/// correctly the device(e.g. peripheral device). If all files has been copied,
	/// the peripheral will be reprogrammed with this file set.
	/// </summary>
	[Obsolete("[15May12]: Deprecated, no longer need. See IPeripheralReprogramming3 instead.")]
	public interface IPeripheralReprogramming2
	{
		/// <summary>
		/// Peripheral Device Type that could be reprogrammed.
		/// </summary>
		PeripheralDeviceType DeviceType
		{
			// Get only, so the device type is fixed by the implementation.
			get;
		}

		/// <summary>
		/// Get the necessary files that has to be downloaded.
		/// It could be a list of size zero, meaning no file need to be downloaded.
		/// </summary>
		/// <param name="forceDownloadOfAllFiles">
		/// The caller could force download of all necessary files.
		/// </param>
		/// <returns>An array of necessary file to be downloaded.</returns>
		ReadOnlyCollection<PeripheralReprogrammingFile> GetFilesToReprogram(bool forceDownloadOfAllFiles);

		/// <summary>
		/// Download necessary file to the pre-specified location.
		/// This method will be non-blocking.
		/// </summary>
		/// <returns>True if download could be started, false otherwise.</returns>
		/// <see cref="GetFilesToReprogram"/>
		bool Download();

		/// <summary>
		/// Event triggered for each progress of each operation for reprogramming of
		/// peripheral.
		/// </summary>
		event PeripheralReprogrammingStatusEvent OnReprogrammingStatusEvent;

		/// <summary>
		/// Event triggered when user action is needed for the update.  User response can be
		/// obtained via <see cref="Response.Confirm"/>.
		/// </summary>
		event PeripheralReprogrammingRequestEvent OnPeripheralReprogrammingRequestEvent;
	}
}
