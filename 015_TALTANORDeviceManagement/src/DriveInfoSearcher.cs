using System.Collections.Generic;
using System.IO;
using System;

namespace TALTANOR.DeviceManagement
{
	/// <summary>
	/// Has two modes: built with a drive list for IsNewDevice, or with a drive name for HasDrive.
	/// In list mode HasDrive always returns false; in name mode IsNewDevice always returns true.
	/// </summary>
	public class DriveInfoSearcher
	{
		private List<DriveInfo> _cachedDriveList;
		private string _driveName;

        /// <summary>
        /// Identifies drives with Removable or Fixed type drives
        /// </summary>
        /// <param name="driveInfo">the drive to check</param>
        /// <returns>true if the drive is a disk drive</returns>
        public static bool IsDiskDrive(DriveInfo driveInfo)
        {
            bool isDisk = false;

            // To avoid having IsDiskDrive return true on drives that DeviceController has already marked a dortatro device, check for their existence first!
            if (TALTANOR.Common.DeviceSettings.IsDortaTroDevice(driveInfo))
            {
                return false;
            }
            
            switch (driveInfo.DriveType)
            {
                case DriveType.Fixed:
                    isDisk = true;
                    break;

                case DriveType.Removable:
                    isDisk = true;
                    break;

                // CDRom and Network are accepted here, although GetDriveList in
                // DeviceControllerBase already leaves them out.
                case DriveType.CDRom:
                    isDisk = true;
                    break;

                case DriveType.Network:
                    isDisk = true;
                    break;

                default:
                    break;
            }

            return isDisk;
        }

        /// <summary>
        /// Determines if the drive is ready for use
        /// </summary>
        /// <param name="driveInfo">the drive to check</param>
        /// <returns>true if the drive is ready</returns>
        public static bool IsReadyDrive(DriveInfo driveInfo)
        {
            return driveInfo.IsReady;
        }

        /// <summary>
        /// Determine which drives have been removed by comparing two lists.
        /// </summary>
        /// <param name="originalDriveList">the previous drive list</param>
        /// <param name="newDriveList">the current drive list</param>
        /// <returns>the drives missing from the current list</returns>
        public static List<DriveInfo> FindRemovedDrives(List<DriveInfo> originalDriveList, List<DriveInfo> newDriveList)
        {
            List<DriveInfo> removedDevices = new List<DriveInfo>();

            // build a list of removed devices
            foreach (DriveInfo drive in originalDriveList)
            {
                // Names are compared ignoring case, so old "E:\" and new "e:\" count as the same
                // drive. The cost is n×m for n old and m new drives.
                DriveInfoSearcher _srchr = new DriveInfoSearcher(drive.Name);
                DriveInfo driveInfo = newDriveList.Find(_srchr.HasDrive);
                if (driveInfo == null)
                {
                    removedDevices.Add(drive);
                }
            }

            return removedDevices;
        }

		/// <summary>
		/// Non-defaulted constructor
		/// </summary>
		/// <param name="driveName">the drive name to search for</param>
		public DriveInfoSearcher(string driveName)
		{
			_driveName = driveName;
			_cachedDriveList = new List<DriveInfo>();
		}
		/// <summary>
		/// Non-defaulted constructor
		/// </summary>
		/// <param name="cachedDriveList">the known drive list</param>
		public DriveInfoSearcher(List<DriveInfo> cachedDriveList)
		{
			_driveName = null;
			_cachedDriveList = cachedDriveList;
		}
       
		/// <summary>
		/// Determines if the drive is new (e.g. not already in the existing drive list)
		/// </summary>
		/// <param name="driveInfo">the drive to check</param>
		/// <returns>true if the drive is not in the cached list</returns>
		public bool IsNewDevice(DriveInfo driveInfo)
		{
			// Names are compared case-sensitively here, unlike in HasDrive.
			foreach (DriveInfo drive in _cachedDriveList)
			{
				// If our current drive list contains the drive name, then this is not a new drive
				if (drive.Name == driveInfo.Name)
					return false;
			}

			// If we are here, the drive wasn't found in our current cached drive list, so assume it has been attached.
			return true;
		}

		/// <summary>
		/// Determines if the drive is in the list 
		/// </summary>
		/// <param name="driveInfo">the drive to check</param>
		/// <returns>true if the drive has the searched name</returns>
		public bool HasDrive(DriveInfo driveInfo)
		{
			// A null name, set by the list constructor, matches nothing.
			if (string.IsNullOrEmpty(_driveName))
				return false;

			return String.Compare(driveInfo.Name, _driveName, true) == 0;
		}
	}
}
