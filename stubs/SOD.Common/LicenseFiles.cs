// Stands in for SOD.Common.LicenseFiles (SOD.Common library, not in the repository): reads a
// device's licence files from a drive or folder, from an update package (zip), or from bytes.
using System;
using System.IO;
using Ionic.Zip;

namespace SOD.Common
{
	/// <summary>
	/// The licence of a device: either the CFG pair (Product.CFG and Build.CFG) or, for licences
	/// from before L2026, the INI licence. When both stand in one place the CFG pair is used.
	/// </summary>
	public partial class LicenseFiles
	{
		public static class LicenseFileNames
		{
			public const string LICENSE_INI = "License.ini";
			public const string PRODUCT_CFG = "Product.CFG";
			public const string BUILD_CFG = "Build.CFG";
		}

		/// <summary>
		/// The licence file's contents (Product.CFG or the INI licence), or null if there is none.
		/// </summary>
		public byte[] License { get; private set; }

		/// <summary>
		/// Build.CFG's contents, or null.
		/// </summary>
		public byte[] BuildFile { get; private set; }

		/// <summary>
		/// The file name of License.
		/// </summary>
		public string LicenseFileName { get; private set; }

		/// <summary>
		/// Reads the licence files from a drive, a folder, or an update package (.zip).
		/// </summary>
		public LicenseFiles(string location)
		{
			if (File.Exists(location) && ZipFile.IsZipFile(location, false))
				ReadFromPackage(location);
			else if (Directory.Exists(location))
				ReadFromFolder(location);
		}

		public LicenseFiles(byte[] license, string licenseFileName)
		{
			License = license;
			LicenseFileName = licenseFileName;
		}

		/// <summary>
		/// True when the licence is the INI licence of the devices from before L2026.
		/// </summary>
		public bool IsPreL2026License()
		{
			return LicenseFileName != null && LicenseFileName.EndsWith(".ini", StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// True when the package is an integrated build package: a zip that holds further packages.
		/// </summary>
		public static bool IsIntegratedBuildPackage(string packagePath)
		{
			if (!File.Exists(packagePath) || !ZipFile.IsZipFile(packagePath, false))
				return false;
			using (ZipFile zip = ZipFile.Read(packagePath))
			{
				foreach (ZipEntry entry in zip)
				{
					if (!entry.IsDirectory && entry.FileName.EndsWith(".zip", StringComparison.OrdinalIgnoreCase))
						return true;
				}
			}
			return false;
		}

		private void ReadFromFolder(string folder)
		{
			string product = FindFile(folder, LicenseFileNames.PRODUCT_CFG);
			if (product != null)
			{
				License = File.ReadAllBytes(product);
				LicenseFileName = Path.GetFileName(product);
				string build = FindFile(folder, LicenseFileNames.BUILD_CFG);
				BuildFile = build == null ? null : File.ReadAllBytes(build);
				return;
			}

			string ini = FindFile(folder, LicenseFileNames.LICENSE_INI);
			if (ini != null)
			{
				License = File.ReadAllBytes(ini);
				LicenseFileName = Path.GetFileName(ini);
			}
		}

		private void ReadFromPackage(string package)
		{
			using (ZipFile zip = ZipFile.Read(package))
			{
				byte[] product = ReadEntry(zip, LicenseFileNames.PRODUCT_CFG);
				if (product != null)
				{
					License = product;
					LicenseFileName = LicenseFileNames.PRODUCT_CFG;
					BuildFile = ReadEntry(zip, LicenseFileNames.BUILD_CFG);
					return;
				}

				byte[] ini = ReadEntry(zip, LicenseFileNames.LICENSE_INI);
				if (ini != null)
				{
					License = ini;
					LicenseFileName = LicenseFileNames.LICENSE_INI;
				}
			}
		}

		// File names on the device are matched without regard to case.
		private static string FindFile(string folder, string name)
		{
			foreach (string file in Directory.GetFiles(folder))
			{
				if (string.Equals(Path.GetFileName(file), name, StringComparison.OrdinalIgnoreCase))
					return file;
			}
			return null;
		}

		private static byte[] ReadEntry(ZipFile zip, string name)
		{
			foreach (ZipEntry entry in zip)
			{
				if (!entry.IsDirectory && string.Equals(Path.GetFileName(entry.FileName), name, StringComparison.OrdinalIgnoreCase))
				{
					using (MemoryStream data = new MemoryStream())
					{
						entry.Extract(data);
						return data.ToArray();
					}
				}
			}
			return null;
		}
	}
}
