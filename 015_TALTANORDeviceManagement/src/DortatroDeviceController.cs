using System.Collections.Generic;
using System.Windows.Forms;
using TALTANOR.DeviceManagement.Interface;
using System;
using System.IO;
using TALTANOR.Common;
using TALTANOR.DeviceManagement.Properties;

namespace TALTANOR.DeviceManagement
{
	public class DortatroDeviceController : DeviceControllerBase
	{
		private LicenseWrapper licenseWrapper;

		/// <summary>
		/// LicenseWrapper throws when CLI.dll fails validation, so construction fails in that case.
		/// </summary>
		public DortatroDeviceController()
		{
			licenseWrapper = new LicenseWrapper();
		}

		public override event EventHandler<DeviceEventArgs> DeviceAdded;
		public override event EventHandler<DeviceEventArgs> DeviceRemoved;

		/// <summary>
		/// Adds a disk drive to the attached devices list
		/// </summary>
		protected override void AddDevice(DriveInfo drive)
		{
			// check if the drive is the dortatro device
			IDevice device = DeviceFactory.CreateDevice(drive);

			// if device creation failed, just return and handle gracefully 
			if (device == null)
				return;
			
			// Only a LicensedDevice reports true here, and its license is read now. Any init
			// failure shows a warning and falls back to a plain disk drive for the same letter.
			if (device.IsDortatroDevice)
			{
				try
				{
					// assign the shared CLI license provider
					(device as LicensedDevice).LicenseProvider = licenseWrapper.Provider;

					// get additional device license info
					(device as LicensedDevice).InitDeviceInfo();
				}
				catch (DeviceInitException ex)
				{
					// InitDeviceInfo always wraps the cause, so InnerException is set here.
					TopMostMessageBox.Show(DevMgmt_Resources.Text_DeviceInit_Error 
                    + Environment.NewLine + Environment.NewLine + "[" + ex.InnerException.Message + "]",
                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

					device = DeviceFactory.CreateDiskDrive(device.DriveLetter);
				}
			}
           
            if (device.IsDortatroDevice)
            {
                // add it to the list if a licensed device
                m_dortatroDevices.Add(device);
            }
            else
            {
                // add it to  attached device list.
                m_diskDevices.Add(device);
            }

            // notify subscribers that device was added
            DelegateMarshaller.ProcessDelegate(this.DeviceAdded, this, new DeviceEventArgs(device));
		}

		/// <summary>
		/// removes a disk drive from the attached device list
		/// </summary>
		protected override void RemoveDevice(DriveInfo drive)
		{
			IDevice matchingDevice = null;		
			// The disk list is searched first, and the loop stops at the first removal.
			List<IDevice>[] collections = {m_diskDevices, m_dortatroDevices};

			foreach (List<IDevice> devices in collections)
			{	
				// find the matching drive in the list
				DeviceListSearcher search = new DeviceListSearcher(drive.Name);
				matchingDevice = devices.Find(search.FindDevice);

				// Find returns null when nothing matches, and Remove(null) returns false, so the
				// next list is tried.
				if (devices.Remove(matchingDevice))
				{
					// notify subscribers that device was removed
					DelegateMarshaller.ProcessDelegate(this.DeviceRemoved, this, new DeviceEventArgs(matchingDevice));
					break;
				}
			}
		}
	}
}
