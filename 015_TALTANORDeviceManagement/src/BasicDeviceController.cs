using System;
using System.IO;
using TALTANOR.DeviceManagement.Interface;
using System.Collections.Generic;

namespace TALTANOR.DeviceManagement
{
	/// <summary>
	/// Tracks every drive as a plain disk drive, including drives the base class marks as dortatro
	/// devices, so DortatroDevices stays empty.
	/// </summary>
	public class BasicDeviceController : DeviceControllerBase
	{
		/// <summary>
		/// The base constructor has already started the disk watcher by the time this body runs.
		/// </summary>
		public BasicDeviceController() 
		{
			// this controller does not track dortatro devices
			this.m_dortatroDevices = new List<IDevice>(0);
		}

		/// <summary>
		/// These override the base events with their own backing fields, and only this class raises
		/// them.
		/// </summary>
		public override event EventHandler<DeviceEventArgs> DeviceAdded;
		public override event EventHandler<DeviceEventArgs> DeviceRemoved;

		/// <summary>
		/// Adds a disk drive to the attached devices list
		/// </summary>
		protected override void AddDevice(DriveInfo drive)
		{
			// create a disk drive device for the drive
			IDevice device = null;
			// This is wrapped in a DiskDrive even for dortatro volumes, and no license is read
			// here.
			device = DeviceFactory.CreateDiskDrive(drive);
			
			// add it to  attached device list.
			m_diskDevices.Add(device);

			// notify subscribers that device was added
			DelegateMarshaller.ProcessDelegate(this.DeviceAdded, this, new DeviceEventArgs(device));
		}

		/// <summary>
		/// removes a disk drive from the attached device list
		/// </summary>
		protected override void RemoveDevice(DriveInfo drive)
		{
            IDevice matchingDevice = null;		

			// find the matching drive in the list
			DeviceListSearcher search = new DeviceListSearcher(drive.Name);
			// A drive name like "E:\" matches a device whose DriveLetter is "E:", ignoring case.
			// Only the first match is removed.
			matchingDevice = m_diskDevices.Find(search.FindDevice); 

			// remove the matching device from the list
			if (matchingDevice != null)
			{
				if (m_diskDevices.Remove(matchingDevice))
				{
					// notify subscribers that device was removed
					DelegateMarshaller.ProcessDelegate(this.DeviceRemoved, this, new DeviceEventArgs(matchingDevice));
				}	
			}
		}
	}
}
