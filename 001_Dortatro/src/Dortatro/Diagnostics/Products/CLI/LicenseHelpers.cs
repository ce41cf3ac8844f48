/*
 * Validates and converts device serial numbers for licensing. GetSerial reads a 100-byte block
 * from a file or array, checks a 16-bit checksum held in the block's last two bytes, and takes a
 * 12-byte serial from offset 6. Serials then move between raw bytes, ASCII text and a 24-character
 * hex form, and the ASCII and validity paths reject any byte that is not a letter or digit. Other
 * helpers map license names to LicenseType, compare bundle versions with 22.2, parse and format
 * minute-precision UTC dates, and pass device-ID queries to LicensingCore.ActivationLicense. Every
 * text constant comes through S.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Dortatro.Diagnostics.Products.CLI
{
	/// <summary>
	/// LicenseService Helper class
	/// </summary>
	public static class LicenseHelpers
	{
		/// <summary>
		/// Gets a value indicating whether this instance contents.
		/// </summary>
		/// <value>The contents.</value>
		public static Dictionary<String, Boolean> Contents(this ILicenseInfo license)
		{
            return new Dictionary<string, bool>();
		}

		/// <summary>
		/// Gets the contents - active.
		/// </summary>
		/// <value>The contents active.</value>
		public static List<string> ActiveContents(this ILicenseInfo license)
		{
			// Keeps only the keys whose flag is true; DeactiveContents below is the complement, so
			// together they partition Contents.
			return Contents(license).Where(x => x.Value).Select(x => x.Key).ToList();
		}

		/// <summary>
		/// Gets the contents - deactive.
		/// </summary>
		/// <value>The contents deactive.</value>
		public static List<string> DeactiveContents(this ILicenseInfo license)
		{
			return Contents(license).Where(x => !x.Value).Select(x => x.Key).ToList();
		}

		private static string S(int id)
		{
			// Looks up text by integer id through StringTable.StringDecoder; each id is written as
			// a constant expression at the call site.
			return StringTable.StringDecoder.G5wsoQCN9T(id);
		}

		public static LicenseType GetLicenseType(string licenseName)
		{
			// The name is upper-cased before each test and the checks run in order, so a name
			// containing more than one marker gets the first type that matches.
			if (licenseName.ToUpper().Contains(S(-494245868 ^ -494243458)))
				return LicenseType.LicenseINI;
			if (licenseName.ToUpper().Contains(S(-1693984603 ^ -144640854 ^ 1818703227)))
				return LicenseType.LicenseCFG;
			if (licenseName.ToUpper().Contains(S(unchecked(1854081237 - -1905364423) ^ -535523358)))
				return LicenseType.LicenseTEM;
			
			return LicenseType.NoLicense;
		}

		public static string ToFileNameString(this LicenseType licenseType)
		{
			switch (licenseType)
			{
				case LicenseType.LicenseCFG:
					return S(-595532975 >> 1 ^ -297763298);
				case LicenseType.LicenseINI:
					return S(unchecked(-1509198484 + 764213253) ^ -744983303);
				case LicenseType.LicenseTEM:
					return S(-27522385 ^ -27520243);
				default:
					// NoLicense and any other unlisted value map to an empty file name.
					return String.Empty;
			}
		}

		public static string GetBundleSubString(string s)
		{
			// If the pattern matches, its matched text must also be a valid System.Version,
			// because Version.Parse throws instead of returning null.
			if (Regex.IsMatch(s, S(1928676944 ^ 1928683500)))
			{
				var version = Version.Parse(Regex.Match(s, S(121257487 ^ 121251763)).Value);
				// Only Major and Minor reach the result; build and revision are dropped.
				return String.Format(S(-1902567562 >> 1 ^ -951282073), version.Major, version.Minor);
			}
			return String.Empty;
		}

		private static readonly System.Version s_VersionThreshold;


	    static LicenseHelpers()
	    {
	        // Set once, when the class is first used, and read by NeedLicenseTemplate.
	        s_VersionThreshold = new System.Version(22, 2, 0, 0);
	    }

	    public static bool NeedLicenseTemplate(this System.Version bundleVersion)
	    {
	        return bundleVersion < s_VersionThreshold;
	    }

		/// <summary>
		/// Sets the error.
		/// </summary>
		/// <param name="contents">The errors by column.</param>
		/// <param name="field">The field.</param>
		/// <param name="error">The error.</param>
		internal static void SetError(this Dictionary<string, LicenseError> contents, PropertyField field, LicenseError error)
		{
			// Errors are keyed by the field's enum name, so each field keeps at most one error and
			// a later call replaces the earlier one.
			var column = field.ToString();
			if (contents.ContainsKey(column))
				contents[column] = error;
			else
				contents.Add(column, error);
		}

		/// <summary>
		/// Determines whether [is serial number valid] [the specified serial].
		/// </summary>
		/// <param name="serial">The serial.</param>
		/// <returns>
		///   <c>true</c> if [is serial number valid] [the specified serial]; otherwise, <c>false</c>.
		/// </returns>
		public static Boolean IsSerialNumberValid(Byte[] serial)
		{
			if (serial == null)
				return false;
			if (serial.Length != 12)
				return false;
			try
			{
				var serialCopy = serial.Select(c =>
				{
					// Each byte is treated as a character. The first byte that is not a letter or
					// digit throws, and the catch below turns that into false.
					if (!Char.IsLetterOrDigit((Char)c))
						throw new LicenseExeception(S(1928676944 ^ 1928682146));
					return c;
				}).ToArray();

				return serialCopy != null && serialCopy.Length == 12;
			}
			catch { }
			return false;
		}

		/// <summary>
		/// Determines whether [is device ID valid] [the specified hex serial].
		/// </summary>
		/// <param name="hexSerial">The hex serial.</param>
		public static Boolean IsDeviceIDValid(String hexSerial)
		{
			// A 24-character hex string splits into the 12 bytes a serial needs. A non-hex
			// character makes Convert.ToByte throw out of this method instead of returning false.
			if (hexSerial.Length != 24)
				return false;
			return IsSerialNumberValid(GetSerialFromLongSerialString(hexSerial)) ;
		}

		/// <summary>
		/// Gets the serial.
		/// </summary>
		/// <param name="binFilePath">The bin file path.</param>
		/// <returns></returns>
		public static Byte[] GetSerial(String binFilePath)
		{
			// The file is read for each checksum byte order in turn, so a file that fails the
			// first check is opened a second time.
			var serial = ReadSerialFromFile(binFilePath, true);
			if (serial != null)
				return serial;
			return ReadSerialFromFile(binFilePath, false);
		}

		/// <summary>
		/// Gets the serial.
		/// </summary>
		/// <param name="binFileByteArray">The bin file contents.</param>
		/// <returns></returns>
		public static Byte[] GetSerial(Byte[] binFileByteArray)
		{
			var serial = ExtractSerialFromBytes(binFileByteArray, true);
			if (serial != null)
				return serial;
			return ExtractSerialFromBytes(binFileByteArray, false);
		}

		internal static Byte[] ReadSerialFromFile(String binFilePath, Boolean lower8Bit)
		{
			BinaryReader reader = null;
			Byte[] buffer = null;
			var file = new FileInfo(binFilePath);

			try
			{
				reader = new BinaryReader(new FileStream(binFilePath, FileMode.Open, FileAccess.Read));
				// ReadBytes returns fewer bytes when the file is shorter than 100, and
				// ExtractSerialFromBytes then rejects the block; bytes after the first 100 are
				// ignored.
				buffer = reader.ReadBytes(100);
			}
			catch { return null; }
			finally
			{
				if (reader != null) reader.Close();
			}
			return ExtractSerialFromBytes(buffer, lower8Bit);
		}

		internal static Byte[] ExtractSerialFromBytes(Byte[] buffer, Boolean lower8Bit)
		{
			var result = new Byte[12];

			if (buffer == null || buffer.Length != 100)
				return null;

			// check for checksum
			Int16 sum = 0;
			for (var i = 0; i < 98; i++)
			{
				sum += buffer[i];
			}
			// BitConverter follows the machine's byte order. On little-endian hardware a sum of
			// 300 (0x012C) gives ret = {0x2C, 0x01}, so with lower8Bit set the block must end
			// 0x01, 0x2C, and without it 0x2C, 0x01.
			var ret = BitConverter.GetBytes(sum);
			if (lower8Bit)
			{
				if (buffer[98] != ret[1] || buffer[99] != ret[0])
					return null;
			}
			else
			{
				if (buffer[98] != ret[0] || buffer[99] != ret[1])
					return null;
			}

			// The serial is the 12 bytes at offsets 6 to 17 of the block.
			for (var i = 0; i < 12; i++)
			{
				result[i] = buffer[6 + i];
			}
			return result;
		}

		public static String GetASCIISerialString(String binFilePath)
		{
			var serial = GetSerial(binFilePath);
			// A missing serial, or a block that fails both checksum orders, becomes an exception
			// here, not a null result.
			if (serial == null || serial.Length != 12)
				throw new LicenseExeception(S(-176677349 << 1 ^ -353360424));

			return GetASCIISerialString(serial);
		}

		public static String GetASCIISerialString(Byte[] serial)
		{
			var serialCopy = serial.Select(c =>
			{
				if (!Char.IsLetterOrDigit((Char)c))
					throw new LicenseExeception(S(-1838778960 ^ -1838782142));
				return c;
			}).ToArray();
			// Only reached once every byte has passed the letter-or-digit check, so every byte is
			// converted to one character.
			return System.Text.Encoding.ASCII.GetString(serialCopy);

		}

		public static String GetLongSerialString(Byte[] serial)
		{
			// Indexes bytes 0 to 11 directly, so the array needs at least 12 entries. Each byte is
			// rendered with its own format string into one composite format.
			return String.Format(S(1344561101 >> 4 ^ 84041684),
				serial[0].ToString(S(-1518296798 ^ -1210766011 ^ 307598879)),
				serial[1].ToString(S(-910795758 << 5 ^ 919312440)),
				serial[2].ToString(S(~1062320228 ^ -1062314525)),
				serial[3].ToString(S(unchecked(-1701242536 - 1327207990) ^ 1266522458)),
				serial[4].ToString(S(986393680 ^ -462616943 ^ -559533895)),
				serial[5].ToString(S(1334112379 ^ 1334110723)),
				serial[6].ToString(S(-1060970439 << 3 ^ 102177712)),
				serial[7].ToString(S(-777255414 + 63365087 ^ -713883759)),
				serial[8].ToString(S(-612341781 - 1199790194 ^ -1812130559)),
				serial[9].ToString(S(~-1181392913 ^ 1181399656)),
				serial[10].ToString(S(-2001597483 << 4 ^ -1960794328)),
				serial[11].ToString(S(~308966840 ^ -308965313)));
		}

		public static Byte[] GetSerialFromASCIIString(String serial)
		{
			// Each character is narrowed to a byte, which keeps only its low 8 bits. A string
			// shorter than 12 characters makes Substring throw.
			return serial.Substring(0, 12).Select(c => (Byte)c).ToArray();
		}

		public static Byte[] GetSerialFromLongSerialString(String serial)
		{
			// Reads two hex digits at each even offset, so "4142" gives {0x41, 0x42}. An odd
			// length makes the last Substring run past the end and throw.
			return Enumerable.Range(0, serial.Length).Where(x => x % 2 == 0).Select(x => Convert.ToByte(serial.Substring(x, 2), 16)).ToArray();
		}

		public static String GetASCIISerialFromHexSerialString(String hexSerial)
		{
			return GetASCIISerialString(GetSerialFromLongSerialString(hexSerial));
		}

		/// <summary>
		/// Ensure the length of value is equal to 12.
		/// </summary>
		/// <param name="value">The byte array best to be length is 12</param>
		/// <returns>The new byte array that length is 12</returns>
		public static Byte[] Trim(this Byte[] value)
		{
			// A 12-byte array is returned as the same instance; a longer one is copied into a new
			// array that keeps its first 12 bytes.
			if (value.Length == 12)
				return value;
			if (value.Length < 12)
				throw new LicenseExeception(S(~98377838 ^ -98384623));
			var result = new Byte[12];
			Array.Copy(value, result, 12);
			return result;
		}

		internal static DateTime ParseDate(this String toParse)
		{
			var regex = new Regex(S(1716607051 ^ 1716601599));
			if (!regex.IsMatch(toParse))
				throw new InvalidDataException(S(1871185363 ^ 1871191711));
			var match = regex.Match(toParse);
			// The five named groups supply year, month, day, hour and minute in that order.
			// Seconds are fixed at 0, and the value is marked UTC without any conversion.
			return new DateTime(
				Int32.Parse(match.Groups[S(-1518296798 ^ -1210766011 ^ 307596273)].Value),
				Int32.Parse(match.Groups[S(800139736 >> 2 ^ 200036828)].Value),
				Int32.Parse(match.Groups[S(1633661867 ^ 1633661979)].Value),
				Int32.Parse(match.Groups[S(1334112379 ^ 1334114783)].Value),
				Int32.Parse(match.Groups[S(-1838778960 ^ -1838780924)].Value),
				0,
				DateTimeKind.Utc
				);
		}

		internal static String FormatUtcDate(this DateTime dt)
		{
			// A value of Unspecified kind is treated as local time by ToUniversalTime. Seconds and
			// smaller units are left out of the text, matching what ParseDate reads back.
			var ut = dt.ToUniversalTime();
			return String.Format(S(unchecked(635306643 + -107566917) ^ 527741168), ut.Year, ut.Month, ut.Day, ut.Hour, ut.Minute);
		}

		#region DID

		/// <summary>
		/// The methods in this region pass their argument straight to
		/// LicensingCore.ActivationLicense and return its result unchanged.
		/// </summary>
		public static Version GetDIDVersion(string rawDID)
		{
			return LicensingCore.ActivationLicense.ParseFullVersion(rawDID);
		}

		public static Version GetExtractedDIDVersion(String did)
		{
			return LicensingCore.ActivationLicense.ParseVersion(did);
		}

		public static Boolean IsExtractedDID(String did)
		{
			return LicensingCore.ActivationLicense.IsWellFormed(did);
		}

		public static Boolean IsDID(String rawDID)
		{
			return LicensingCore.ActivationLicense.IsShortFormat(rawDID);
		}

		public static String GetPlatform(String did)
		{
			return LicensingCore.ActivationLicense.ExtractPlatform(did);
		}

		public static Int32 DidSize(String did)
		{
			return LicensingCore.ActivationLicense.ExtractSize(did);
		}

		public static String GetMarket(String did)
		{
			return LicensingCore.ActivationLicense.ExtractDid(did);
		}

		public static String GetExtractedDID(String rawDID)
		{
			return LicensingCore.ActivationLicense.FormatDid(rawDID);
		}

		#endregion
	}
}
