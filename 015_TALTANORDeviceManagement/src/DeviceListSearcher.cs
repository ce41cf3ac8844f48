/*
 * Matches devices for List.Find in RemoveDevice: a drive name like "E:\" loses its trailing
 * separator and is compared case-insensitively with DriveLetter "E:".
 */
using System.IO;
using TALTANOR.DeviceManagement.Interface;
using System;

namespace TALTANOR.DeviceManagement
{
    public class DeviceListSearcher
    {
        private string _driveName;

        public DeviceListSearcher(string driveName)
        {
            _driveName = driveName;
        }

        public bool FindDevice(IDevice device)
        {
            string driveName = _driveName.TrimEnd(Path.DirectorySeparatorChar);

            return String.Compare(device.DriveLetter, driveName, true) == 0;
        }
    }
}
