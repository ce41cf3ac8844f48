/*
 * Disposable watcher that raises events when devices are added, removed or changed or when the
 * list is cleaned. It exposes the current disk and Dortatro device lists. Start, Stop and
 * RePopulate control it.
 */
using System;
using System.Collections.Generic;

namespace TALTANOR.DeviceManagement.Interface
{
	public interface IDeviceConnectionWatcher : IDisposable
	{
		event EventHandler<DeviceEventArgs> DeviceAdded;
		event EventHandler<DeviceEventArgs> DeviceRemoved;
		event EventHandler<DeviceEventArgs> DeviceChanged;
		event EventHandler<EventArgs> DeviceListCleaned;

		IList<IDevice> DiskDevices { get;}
		IList<IDevice> DortatroDevices { get;}

		void Start();
		void Stop();

		void RePopulate();

		void SignalDeviceUpdateComplete();
	}
}
