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
	[Obsolete("[June13]: Deprecated, no longer need. See IPeripheralReprogramming5 instead.")]
	public interface IPeripheralReprogramming4
	{
		/// <summary>
		/// Peripheral Device Type that could be reprogrammed.
		/// </summary>
		PeripheralDeviceType DeviceType
		{
			// Same contract as version 3, plus DownloadAbort to stop a download that Download
			// started without blocking.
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
		/// Abort Download Progress
		/// </summary>
		void DownloadAbort();

		/// <summary>
		/// Event triggered for each progress of each operation for reprogramming of
		/// peripheral.
		/// </summary>
		event PeripheralReprogrammingStatusEvent3 OnReprogrammingStatusEvent3;

		/// <summary>
		/// Event triggered when user action is needed for the update.  User response can be
		/// obtained via <see cref="Response.Confirm"/>.
		/// </summary>
		event PeripheralReprogrammingRequestEvent3 OnPeripheralReprogrammingRequestEvent3;
	}
}
