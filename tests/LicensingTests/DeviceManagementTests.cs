/*
 * Tests the device controllers: the licensed controller's constructor refusing an unsigned CLI,
 * and the basic controller's disk list and add/remove events, driven directly on a real fixed
 * drive. The watcher test becomes inconclusive through Assume when the machine has no ready fixed
 * disk.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Dortatro.Diagnostics.Products.CLI;
using NUnit.Framework;
using TALTANOR.DeviceManagement;
using TALTANOR.DeviceManagement.Interface;

namespace LicensingTests
{
	[TestFixture]
	public class DeviceManagementTests
	{
		// Reaches the controller's add/remove code, which the drive events call.
		private class TestController : BasicDeviceController
		{
			public void Add(DriveInfo drive) { AddDevice(drive); }
			public void Remove(DriveInfo drive) { RemoveDevice(drive); }
		}

		private static DriveInfo ReadyDisk()
		{
			// Array.Find returns null when no drive matches, which the Assume below turns into an
			// inconclusive result.
			return Array.Find(DriveInfo.GetDrives(), d => d.IsReady && d.DriveType == DriveType.Fixed);
		}

		[Test]
		public void DortatroDeviceController_RefusesAnUnsignedCli()
		{
			LicenseExeception ex = Assert.Throws<LicenseExeception>(() => new DortatroDeviceController());

			Assert.AreEqual("CLI is invalid!", ex.Message);
			Assert.AreEqual(LicenseError.ERROR_AUTHENTICATION, ex.LicenseError);
		}

		[Test]
		public void Watcher_ListsTheDisksAndReportsAddedAndRemovedDrives()
		{
			DriveInfo disk = ReadyDisk();
			Assume.That(disk, Is.Not.Null, "no ready fixed disk on this machine");
			using (TestController controller = new TestController())
			{
				List<IDevice> added = new List<IDevice>();
				List<IDevice> removed = new List<IDevice>();
				controller.DeviceAdded += (s, e) => added.Add(e.Device);
				controller.DeviceRemoved += (s, e) => removed.Add(e.Device);

				controller.Start();
				// DriveInfo.Name ends in a separator, for example "C:\", so it is trimmed to "C:"
				// before comparing with DriveLetter.
				IDevice listed = ((List<IDevice>)controller.DiskDevices).Find(d => d.DriveLetter == disk.Name.TrimEnd(Path.DirectorySeparatorChar));
				Assert.IsNotNull(listed, "first scan lists " + disk.Name);
				Assert.IsFalse(listed.IsDortatroDevice);

				controller.Remove(disk);
				// DeviceRemoved must carry the very device object from the first scan, and
				// DiskDevices must drop it.
				Assert.AreEqual(new[] { listed }, removed.ToArray());
				Assert.IsFalse(controller.DiskDevices.Contains(listed));

				// Cleared so that only the DeviceAdded event raised by Add is counted, whatever
				// Start reported.
				added.Clear();
				controller.Add(disk);
				Assert.AreEqual(1, added.Count);
				Assert.AreEqual(disk.Name.TrimEnd(Path.DirectorySeparatorChar), added[0].DriveLetter);
				Assert.IsTrue(controller.DiskDevices.Contains(added[0]));
			}
		}
	}
}
