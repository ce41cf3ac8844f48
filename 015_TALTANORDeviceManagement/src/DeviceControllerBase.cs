using System;
using System.Collections.Generic;
using System.IO;
using System.Management;
using System.Threading;
using TALTANOR.DeviceManagement.Interface;
using TALTANOR.Common;

namespace TALTANOR.DeviceManagement
{
	/// <summary>
	/// Watches disk arrivals and removals from construction on, through WMI or a 3-second drive
	/// poll. It diffs the drive list to call AddDevice and RemoveDevice, while Start only fills the
	/// lists with what is attached now.
	/// </summary>
	public abstract class DeviceControllerBase : IDisposable, IDeviceConnectionWatcher
	{
		private ManagementEventWatcher m_deviceEventWatcher;
		private Timer m_drivePollTimer;
		/// <summary>
		/// This is the last drive list seen and is null until Start. Each event or poll compares
		/// against it and then replaces it.
		/// </summary>
		private List<DriveInfo> _driveList;

		#region IDeviceConnectionWatcher Implementation

		protected abstract void RemoveDevice(DriveInfo drive);
		protected abstract void AddDevice(DriveInfo drive);

        public IList<IDevice> DiskDevices
        {
            get
            {
                return m_diskDevices;
            }
        }

        public IList<IDevice> DortatroDevices
        {
            get
            {
                return m_dortatroDevices;
            }
        }

		/// <summary>
		/// Derived controllers override DeviceAdded and DeviceRemoved with their own fields, so
		/// this class raises only DeviceChanged and DeviceListCleaned.
		/// </summary>
		public virtual event EventHandler<DeviceEventArgs> DeviceAdded;
		public virtual event EventHandler<DeviceEventArgs> DeviceRemoved;
		public virtual event EventHandler<DeviceEventArgs> DeviceChanged;
		public virtual event EventHandler<EventArgs> DeviceListCleaned;

		/// <summary>
		/// Walks the currently attached drives on the system looking for any 
		/// known devices.  Adds each found device @ startup. 
		/// </summary>
		public void Start()
		{
			// Walk thru currently attached devices and 
			// add each of them.
			FindAttachedDevices();
		}

		/// <summary>
		/// Method to Stop the watcher.
		/// </summary>
		public void Stop()
		{
			// cancel the event watcher
			if (m_deviceEventWatcher != null)
			{
				m_deviceEventWatcher.Stop();
			}

			if (m_drivePollTimer != null)
			{
				m_drivePollTimer.Dispose();
			}
		}

		/// <summary>
		/// Method to rebuild the attached device list.
		/// </summary>
		public void RePopulate()
		{
			// Clearing first matters because AddDevice does not check for duplicates, so listing
			// again without it would add every drive twice.
			ClearAllAttachedDevices();
			FindAttachedDevices();
		}

		/// <summary>
		/// Raises the DeviceChanged event without a device.
		/// </summary>
		public void SignalDeviceUpdateComplete()
		{
			// This is raised directly on the calling thread, unlike the WMI path, which goes
			// through DelegateMarshaller.
			if (DeviceChanged != null)
				DeviceChanged(this, new DeviceEventArgs((IDevice)null));
		}
		#endregion

		#region Protected Data Members

		/// <summary>
		/// Attached device list for all devices and partitions attached to the system. (non-DortaTro devices as well)
		/// </summary>
		protected List<IDevice> m_diskDevices = new List<IDevice>();

		/// <summary>
		/// Attached device list for all DortaTro devices attached to the system
		/// </summary>
		protected List<IDevice> m_dortatroDevices = new List<IDevice>();

		#endregion
        
        
		#region Construction/Destruction

		/// <summary>
		/// Construction
		/// </summary>
		public DeviceControllerBase()
		{
			// This runs before any derived constructor body, so events can reach AddDevice or
			// RemoveDevice before derived fields are set.
			StartDiskConnectionWatcher();
		}

		/// <summary>
		/// Destruction
		/// </summary>
		~DeviceControllerBase()
		{
			// Dispose does not suppress finalization, so the watcher is stopped here again after
			// Dispose.
			if (m_deviceEventWatcher != null)
			{
				m_deviceEventWatcher.Stop();
			}
		}
		#endregion
        
		#region Disk Device Connectivity

        /// <summary>
        /// Gets the list of drives mounted on the SOD host system
        /// </summary>
        /// <returns>the drive list</returns>
        private List<DriveInfo> GetDriveList()
        {
            return GetDriveList(false);
        }

        /// <summary>
        /// Gets the list of drives mounted on the SOD host system
        /// </summary>
        /// <returns>the drive list</returns>
        private List<DriveInfo> GetDriveList(bool readyDrivesOnly)
        {
            List<DriveInfo> driveInfo = new List<DriveInfo>();

            DriveInfo[] drives = DriveInfo.GetDrives();
            foreach (DriveInfo drive in drives)
            {
                // Don't mess with the CDROM drive (don't want a pop up window to appear
                // if the user has removed a CD or removable media)
                if (drive.DriveType != DriveType.CDRom && drive.DriveType != DriveType.Network)
                {
                    // With readyDrivesOnly false, IsReady is never queried, so drives without
                    // media are listed too.
                    if ((readyDrivesOnly && drive.IsReady) || (!readyDrivesOnly))
                        driveInfo.Add(drive);
                }
            }

            return driveInfo;
        }

		/// <summary>
		/// Clears the currently attached device lists. 
		/// </summary>
		private void ClearAllAttachedDevices()
		{
			m_diskDevices.Clear();
			m_dortatroDevices.Clear();

			// This is raised after both lists are empty, so handlers see no devices.
			DelegateMarshaller.ProcessDelegate(DeviceListCleaned, this, new EventArgs());
		}

		/// <summary>
		/// Walks the currently attached device list
		/// </summary>
		private void FindAttachedDevices()
		{
			// Any exception ends the walk silently, and drives already added stay in the lists.
			try
			{
				// get the list of drives on the system
				_driveList = GetDriveList();

				// find all known drives
                List<DriveInfo> knownDeviceList = _driveList.FindAll(TALTANOR.Common.DeviceSettings.IsDortaTroDevice);

				// find all unknown drives
                List<DriveInfo> unknownDeviceList = _driveList.FindAll(DriveInfoSearcher.IsDiskDrive);

				// add all known devices to the list
				foreach (DriveInfo drive in knownDeviceList)
				{
					// add it to  attached device list.
					AddDevice(drive);
				}

				// IsDiskDrive rejects dortatro devices, so no drive appears in both lists and none
				// is added twice.
				foreach (DriveInfo drive in unknownDeviceList)
				{
					// add it to  attached device list.
					AddDevice(drive);
				}

			}
			catch (Exception)
			{
				// swallow this exception
			}
		}

		/// <summary>
		/// Starts an event watcher for device connects
		/// </summary>
		private void StartDiskConnectionWatcher()
		{
			// Used both as the WMI WITHIN polling interval and as the fallback timer period.
			TimeSpan interval = new TimeSpan(0, 0, 3);
			try
			{
				WqlEventQuery devChangedQuery = new WqlEventQuery();
				devChangedQuery.EventClassName = "__InstanceOperationEvent";
				devChangedQuery.WithinInterval = interval;
				// Only physical disk instances are watched, so volume and partition changes are
				// not reported.
				devChangedQuery.Condition = "TargetInstance ISA 'Win32_DiskDrive'";

				ManagementScope deviceEventScope = new ManagementScope(@"root\CIMV2");
				m_deviceEventWatcher = new ManagementEventWatcher(deviceEventScope, devChangedQuery);
				// The watcher waits for events without timing out.
				m_deviceEventWatcher.Options.Timeout = ManagementOptions.InfiniteTimeout;
				m_deviceEventWatcher.EventArrived += new EventArrivedEventHandler(OnDiskEvent);
				m_deviceEventWatcher.Start();
			}
			catch (NotImplementedException)
			{
				// No WMI here (Mono): poll the drive list at the query's interval instead
				m_deviceEventWatcher = null;
				// System.Threading.Timer callbacks run on pool threads, so a poll that runs longer
				// than 3 seconds can overlap the next one.
				m_drivePollTimer = new Timer(OnDrivePoll, null, interval, interval);
			}
		}

		/// <summary>
		/// Compares the drive list with the last one and adds the new and removes the missing drives,
		/// as the disk events do
		/// </summary>
		/// <param name="state">not used</param>
		private void OnDrivePoll(object state)
		{
			// nothing to compare with until Start has listed the drives
			if (_driveList == null)
				return;

			try
			{
				// New drives are added before missing ones are removed. _driveList is replaced
				// only on success, so after a failed poll the next tick diffs against the same old
				// list.
				List<DriveInfo> newDriveList = GetDriveList();

				DriveInfoSearcher searchInstance = new DriveInfoSearcher(_driveList);
				foreach (DriveInfo drive in newDriveList.FindAll(searchInstance.IsNewDevice))
				{
					AddDevice(drive);
				}

				foreach (DriveInfo drive in DriveInfoSearcher.FindRemovedDrives(_driveList, newDriveList))
				{
					RemoveDevice(drive);
				}

				_driveList = newDriveList;
			}
			catch (Exception ex)
			{
				Logger.WriteLine("DeviceControllerBase.OnDrivePoll() " + ex.Message);
			}
		}

        /// <summary>
        /// Receives device arrival events that are detected
        /// </summary>
        /// <param name="sender">the event watcher</param>
        /// <param name="e">the arrived event</param>
        protected virtual void OnDiskEvent(object sender, EventArrivedEventArgs e)
        {
            // EventArrived runs on a WMI thread, so the sleeps below delay only that thread.
            ManagementBaseObject evArgs = e.NewEvent;
            ManagementBaseObject disk = (ManagementBaseObject)evArgs["TargetInstance"];
            string eventType = evArgs.ClassPath.ClassName;

            switch (eventType)
            {
                // check if it was a device insertion
                case "__InstanceCreationEvent":
                    // Gives the system time to mount the new disk's volumes before the drive list
                    // is read.
                    Thread.Sleep(1500);
                    // The drive list is refreshed even when KnownDriveType rejects the disk, so
                    // the next diff starts from the current drives.
                    try
                    {
                        // get an updated drive list
                        List<DriveInfo> newDriveList = GetDriveList();

                        // check to see if we are interested in this device
                        if (KnownDriveType(disk))
                        {     
                            // a drive was added, so add it to the attached device list
                            DriveInfoSearcher searchInstance = new DriveInfoSearcher(_driveList);

                            // Every new drive letter is added, not only the volumes of the disk
                            // that raised the event.
                            foreach (DriveInfo drive in newDriveList.FindAll(searchInstance.IsNewDevice))
                            {
                                AddDevice(drive);
                            }
                        }

                        // update the drive list
                        _driveList = newDriveList;
                    }
                    catch (Exception ex)
                    {
                        Logger.WriteLine("DeviceControllerBase.OnDiskEvent() Creation " + ex.Message);
                    }
                    break;

                // check if it was a device disconnection
                case "__InstanceDeletionEvent":
                    // give the system time to unmount the drive first...
                    Thread.Sleep(1500);
                    try
                    {
                        // get an updated drive list
                        List<DriveInfo> newDriveList = GetDriveList();

                        // check to see if we are interested in this device
                        if (KnownDriveType(disk))
                        {
                            // a drive was removed, so remove it from the attached device list.
                            // we need the device that has been removed, so subtract it from the known device list to get the device
                            List<DriveInfo> removedDevices = DriveInfoSearcher.FindRemovedDrives(_driveList, newDriveList);
                            // Removal works by drive-list difference, so it also catches drives
                            // that vanished without an event of their own.
                            foreach (DriveInfo drive in removedDevices)
                            {
                                RemoveDevice(drive);
                            }
                        }

                        // update the drive list
                        _driveList = newDriveList;
                    }
                    catch (Exception ex)
                    {
                        Logger.WriteLine("DeviceControllerBase.OnDiskEvent() Deletion " + ex.Message);
                    }
                    break;

                // check if it was a device modification
                case "__InstanceModificationEvent":
                    // give the system time to mount the new drive...
                    Thread.Sleep(1500);

                    // Modification events carry no device, so subscribers get a DeviceEventArgs
                    // with a null device.
                    try
                    {
                        // trigger the device changed delegate
                        DelegateMarshaller.ProcessDelegate(this.DeviceChanged, this, new DeviceEventArgs((IDevice)null));
                    }
                    catch (Exception ex)
                    {
                        Logger.WriteLine("DeviceControllerBase.OnDiskEvent() Modify " + ex.Message);
                    }
                    break;
            }
        }

		/// <summary>
		/// determine if this device is a drive we are interested in
		/// </summary>
		/// <param name="managementBaseObject">the event target instance</param>
		/// <returns>true if the instance is a disk drive</returns>
		private bool KnownDriveType(ManagementBaseObject managementBaseObject)
		{
			try
			{
				// A missing CreationClassName gives a NullReferenceException on ToString, which
				// ends as false.
				string createClassName = managementBaseObject["CreationClassName"].ToString().ToUpper();

				if (createClassName != null 
					&& createClassName.Equals("Win32_DiskDrive", StringComparison.CurrentCultureIgnoreCase))
				{
					return true;
				}
			}
			catch (NullReferenceException)
			{
				// sometimes this can be null and wont verify if this is a device we want anyway, so do nothing here
				Logger.WriteLine("DeviceControllerBase.KnownDriveType(): Unable to determine drive type!");
			}
			return false;
		}
		#endregion

		#region IDisposable Members

		/// <summary>
		/// Stops the watcher.
		/// </summary>
		public void Dispose()
		{
			Stop();
		}
		#endregion
	}
}
