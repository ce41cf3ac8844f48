/*
 * Tests the CLI licensing helpers: reading a serial from a checksummed system.bin image,
 * IniParser's section, entry and missing-file events, and the License calls' refusals. SetUp gives
 * each test a fresh temporary folder, which TearDown deletes with its contents.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Dortatro.Diagnostics.Products.CLI;
using IniFiles;
using NUnit.Framework;

namespace LicensingTests
{
	[TestFixture]
	public class CliTests
	{
		private string _folder;

		[SetUp]
		public void SetUp()
		{
			_folder = Path.Combine(Path.GetTempPath(), "LicensingTests_" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(_folder);
		}

		[TearDown]
		public void TearDown()
		{
			Directory.Delete(_folder, true);
		}

		// A 100-byte system.bin: serial at 6..17, 16-bit sum of bytes 0..97 at 98..99 (high byte first).
		private static byte[] MakeSystemBin(string serial)
		{
			byte[] bin = new byte[100];
			for (int i = 0; i < 6; i++)
				bin[i] = (byte)(0x10 + i);
			Encoding.ASCII.GetBytes(serial).CopyTo(bin, 6);
			// Lead bytes 16..21 sum to 111 and the ASCII serial "04125314A3D4" to 640, so the sum
			// is 751 (0x02EF); the remaining bytes are zero.
			short sum = 0;
			for (int i = 0; i < 98; i++)
				sum += bin[i];
			// BitConverter follows the machine's byte order; on little-endian hardware checksum[1]
			// is the high byte, giving bin[98] = 0x02 and bin[99] = 0xEF.
			byte[] checksum = BitConverter.GetBytes(sum);
			bin[98] = checksum[1];
			bin[99] = checksum[0];
			return bin;
		}

		[Test]
		public void GetSerial_ReadsTheSerialFromSystemBin()
		{
			string path = Path.Combine(_folder, "system.bin");
			File.WriteAllBytes(path, MakeSystemBin("04125314A3D4"));

			byte[] serial = LicenseHelpers.GetSerial(path);

			Assert.AreEqual("04125314A3D4", Encoding.ASCII.GetString(serial));
		}

		[Test]
		public void GetSerial_RejectsABadChecksum()
		{
			byte[] bin = MakeSystemBin("04125314A3D4");
			// Flipping a serial bit changes the sum by one while bytes 98..99 stay put, so the
			// stored checksum no longer matches.
			bin[10] ^= 0x01;

			Assert.IsNull(LicenseHelpers.GetSerial(bin));
		}

		[Test]
		public void IniParser_ReportsSectionsAndEntries()
		{
			string path = Path.Combine(_folder, "licence.ini");
			// UTF8Encoding(true) writes a byte order mark for IsUTF8Encoded to report. The
			// comment, blank line and "no entry" line give no events, and "B=2=3" is reported
			// whole.
			File.WriteAllText(path, "; comment\r\n[First]\r\nA = 1\r\n\r\n[Second]\r\nB=2=3\r\nno entry\r\n", new UTF8Encoding(true));
			List<string> seen = new List<string>();
			IniParser parser = new IniParser();
			parser.OnNewIniSectionArrived += (s, e) => seen.Add("[" + e.EntryString + "]");
			parser.OnNewIniEntryArrived += (s, e) => seen.Add(e.EntryString);

			parser.Parse(path);

			CollectionAssert.AreEqual(new[] { "[First]", "A = 1", "[Second]", "B=2=3" }, seen);
			Assert.IsTrue(parser.IsUTF8Encoded);
		}

		[Test]
		public void IniParser_ReportsAMissingFile()
		{
			bool missing = false;
			IniParser parser = new IniParser();
			parser.OnLicenseFileMissing += (s, e) => missing = true;

			parser.Parse(Path.Combine(_folder, "none.ini"));

			Assert.IsTrue(missing);
		}

		[Test]
		public void GetProperty_GivesNothingWithoutTheStringTable()
		{
			// The licence type is told by hidden strings, which are not decoded: no properties.
			string path = Path.Combine(_folder, "licence.ini");
			File.WriteAllText(path, "[Section]\r\nKey=Value\r\n");

			Assert.IsNull(License.GetProperty(Encoding.ASCII.GetBytes("04125314A3D4"), path));
		}

		[Test]
		public void LoadLicense_RefusesAnUnsignedCaller()
		{
			LicenseUserIdentity identity = new LicenseUserIdentity { Name = "Test", Address = "Here", Application = "LicensingTests", ApplicationType = HostApplicationType.ClientApplication };

			// The two short arrays after the serial must fail authentication; both error code and
			// message prefix are checked.
			LicenseExeception ex = Assert.Throws<LicenseExeception>(() =>
				License.LoadLicense(identity, Encoding.ASCII.GetBytes("04125314A3D4"), new byte[] { 1, 2, 3 }, new byte[] { 4, 5, 6 }));

			Assert.AreEqual(LicenseError.ERROR_AUTHENTICATION, ex.LicenseError);
			StringAssert.StartsWith("Authentication Error", ex.Message);
		}
	}
}
