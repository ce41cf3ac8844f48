/*
 * Builds and checks license codes made of letters and digits, and hex-encodes license text with a
 * repeating 12-byte XOR key. To make a code, BuildNameTag and BuildHostTag derive letters from
 * host data and a key, EncodeNumber offsets a decimal number by byte products of host data and key
 * modulo 400000, and MergeCode interleaves letters and digits behind a seed digit and appends a
 * two-hex-digit XOR checksum. To read one, SplitCode checks that checksum and separates letters
 * from digits, after which the tags are rebuilt for comparison and DecodeDate or DecodeNumber
 * subtract the same offsets. Public methods rethrow LicenseException and wrap any other exception
 * as LicenseException 2000.
 */
using LicenseErrors;
using Slots;
using System;
using System.IO;
using System.Text;

namespace LicenseCodec
{
	internal class LicenseCrypto
	{
		private static int ParseNumber(byte[] text)
		{
			return int.Parse(Encoding.Default.GetString(text));
		}

		/// <summary>
		/// A result of 0 means equal; callers test only against zero. When the text lengths differ,
		/// the result is the difference of the raw array lengths; otherwise it is the difference at
		/// the first unequal byte.
		/// </summary>
		private static int CompareCodes(byte[] actual, byte[] expected)
		{
			int length = LicenseCrypto.GetTextLength(expected);
			if (length != LicenseCrypto.GetTextLength(actual))
			{
				return actual.Length - expected.Length;
			}
			for (int i = 0; i < length; i++)
			{
				if (expected[i] != actual[i])
				{
					return (int)actual[i] - (int)expected[i];
				}
			}
			return 0;
		}

		/// <summary>
		/// The one-element char array holds '\0', so this is the length of the text before the
		/// first zero byte, after trimming whitespace; for example "AB12" followed by zero bytes
		/// gives 4.
		/// </summary>
		private static int GetTextLength(byte[] buffer)
		{
			string text = Encoding.Default.GetString(buffer);
			char[] separator = new char[1];
			return text.Split(separator, 2)[0].Trim().Length;
		}

		/// <summary>
		/// Only the seconds component (0–59) of the elapsed time is returned, so MergeCode gets at
		/// most six significant bits of pattern.
		/// </summary>
		private static int GetTimeSeed()
		{
			DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0);
			return (DateTime.Now - epoch).Seconds;
		}

		/// <summary>
		/// Source and target are swapped relative to the usual order. Any exception, such as a
		/// range past either array's end, is swallowed and reported as false.
		/// </summary>
		private static bool CopyBytes(byte[] target, byte[] source, int sourceOffset, int targetOffset, int count)
		{
			try
			{
				using (MemoryStream memoryStream = new MemoryStream(source, sourceOffset, count))
				{
					using (BinaryReader binaryReader = new BinaryReader(memoryStream))
					{
						binaryReader.Read(target, targetOffset, count);
					}
				}
				return true;
			}
			catch
			{
			}
			return false;
		}

		/// <summary>
		/// Codes 1001–1009 and 0 have their own StringTable messages; every other code gets the
		/// same fallback message.
		/// </summary>
		private static string GetErrorMessage(int code)
		{
			switch (code)
			{
			case 1001:
				return StringTable.StringDecoder.Decode(-824826129 ^ -824824567);
			case 1002:
				return StringTable.StringDecoder.Decode(10195831 ^ 10198865);
			case 1003:
				return StringTable.StringDecoder.Decode(~-655514210 ^ 655513095);
			case 1004:
				return StringTable.StringDecoder.Decode(1143689362 ^ 1143692372);
			case 1005:
				return StringTable.StringDecoder.Decode(-246170625 ^ -246171943);
			case 1006:
				return StringTable.StringDecoder.Decode(1633661867 ^ 1633664523);
			case 1007:
				return StringTable.StringDecoder.Decode(-1622176446 ^ -1622179696);
			case 1008:
				return StringTable.StringDecoder.Decode(1633661867 ^ 1633664447);
			case 1009:
				return StringTable.StringDecoder.Decode(1415290191 << 3 ^ -1562581970);
			case 0:
				return StringTable.StringDecoder.Decode(674900456 ^ 674899836);
			}
			return StringTable.StringDecoder.Decode(124325525 ^ 124321855);
		}

		/// <summary>
		/// 0–9 map to '0'–'9' and 10–15 to 'A'–'F'; for example 11 gives 65 + 1, which is 'B'.
		/// </summary>
		private static byte ToHexDigit(byte value)
		{
			if (value < 10)
			{
				return (byte)(value + 48);
			}
			return (byte)(value - 10 + 65);
		}

		/// <summary>
		/// Bytes up to '9' (57) are taken as digits and all others as uppercase 'A'–'F'; for
		/// example 'C' (67) gives 12.
		/// </summary>
		private static byte FromHexDigit(byte digit)
		{
			if (digit <= 57)
			{
				return (byte)(digit - 48);
			}
			return (byte)(digit - 65 + 10);
		}

		/// <summary>
		/// The arithmetic treats Slot6 as years since 1900, Slot5 as a 0-based month index into
		/// monthOffsets, Slot4 as a 1-based day, and Slot3/Slot2/Slot1 as hour, minute and second.
		/// (Slot6 - 69) / 4 counts the leap years from 1970 before this year, and one more day is
		/// added after February in a leap year. For example, Slot6 72, Slot5 2, Slot4 1 gives 730 +
		/// 59 + 0 + 0 + 1 = 790 days.
		/// </summary>
		private static uint ToUnixSeconds(SlotBlock time)
		{
			uint days = (uint)(365 * (time.Slot6 - 70) + (long)((ulong)LicenseCrypto.monthOffsets[time.Slot5]) + (time.Slot4 - 1));
			days += (uint)((time.Slot6 - 69) / 4);
			if (time.Slot5 > 1 && time.Slot6 % 4 == 0)
			{
				days += 1U;
			}
			return (uint)(time.Slot1 + 60 * time.Slot2 + 3600L * (time.Slot3 + (long)((ulong)(24u * days))));
		}

		/// <summary>
		/// Inverse of ToUnixSeconds, with the same slot meanings. Slot7 is set to the weekday and
		/// Slot8 to the 0-based day of the year.
		/// </summary>
		private static SlotBlock FromUnixSeconds(uint seconds)
		{
			SlotBlock result;
			result = default(SlotBlock);
			uint totalMinutes = seconds / 60u;
			uint second = seconds - 60u * totalMinutes;
			uint totalHours = totalMinutes / 60u;
			uint minute = totalMinutes - 60u * totalHours;
			uint totalDays = totalHours / 24u;
			uint hour = totalHours - 24u * totalDays;
			// Adding 731 days moves the count to start at 1968, a leap year, so every 1461-day
			// block starts with its leap year.
			uint shiftedDays = totalDays + 365u + 366u;
			uint leapDays = shiftedDays / 1461u;
			uint cycleDay = shiftedDays % 1461u;
			// A block day at or past 60 lies after that leap year's 29 February, so that leap day
			// is already behind it.
			if (cycleDay >= 60u)
			{
				leapDays += 1u;
			}
			uint years = (shiftedDays - leapDays) / 365u;
			uint dayOfYear = shiftedDays - years * 365u - leapDays;
			// Within the leap year itself, the extra leap day was subtracted above; it is added
			// back here. For seconds 0: shiftedDays 731, leapDays 1, years 2, dayOfYear 0, year
			// 70.
			if (cycleDay <= 365u && cycleDay >= 60u)
			{
				dayOfYear += 1u;
			}
			uint year = years + 68u;
			uint month = 13u;
			uint monthStart = 366u;
			// Walks back from past December until a month start is not after dayOfYear. Starts
			// from March onward shift by one day in leap years.
			while (dayOfYear < monthStart)
			{
				month -= 1u;
				monthStart = LicenseCrypto.monthOffsets[(int)month];
				if (month >= 2u && year % 4u == 0u)
				{
					monthStart += 1u;
				}
			}
			uint day = dayOfYear - monthStart + 1u;
			// Day 0 is a Thursday, so adding 4 gives 0 for Sunday.
			uint weekday = (totalDays + 4u) % 7u;
			result.Slot8 = (int)dayOfYear;
			result.Slot1 = (int)second;
			result.Slot2 = (int)minute;
			result.Slot3 = (int)hour;
			result.Slot4 = (int)day;
			result.Slot7 = (int)weekday;
			result.Slot5 = (int)month;
			result.Slot6 = (int)year;
			return result;
		}

		/// <summary>
		/// Zero bytes are skipped so they cannot zero the product. Math.Abs throws on int.MinValue,
		/// and then the raw negative value is used, so the result lies strictly between -modulus
		/// and modulus.
		/// </summary>
		private static int ProductModulo(byte[] data, int count, int modulus)
		{
			int product = 1;
			for (int i = 0; i < count; i++)
			{
				if (data[i] != 0)
				{
					product *= (int)data[i];
				}
			}
			int result;
			try
			{
				result = Math.Abs(product);
			}
			catch (OverflowException)
			{
				result = product;
			}
			return result % modulus;
		}

		/// <summary>
		/// The ELF hash walks every byte of data. Whenever the top four bits (mask 0xF0000000)
		/// become set, they are folded back into bits 4–7 and then cleared.
		/// </summary>
		private static uint ElfHash(byte[] data, int length)
		{
			uint hash = 0U;
			uint high = 0U;
			for (int i = 0; i < data.Length; i++)
			{
				hash = (hash << 4) + (uint)data[i];
				if ((high = (hash & 4026531840U)) != 0U)
				{
					hash ^= high >> 24;
				}
				hash &= ~high;
			}
			return hash;
		}

		/// <summary>
		/// Same product as ProductModulo without the modulus; BuildHostTag reads its four bytes.
		/// </summary>
		private static int ByteProduct(byte[] data, int count)
		{
			int product = 1;
			for (int i = 0; i < count; i++)
			{
				if (data[i] != 0)
				{
					product *= (int)data[i];
				}
			}
			return product;
		}

		private static byte XorChecksum(byte[] data, int offset, int count)
		{
			byte checksum = 0;
			for (int i = 0; i < count; i++)
			{
				checksum ^= data[i + offset];
			}
			return checksum;
		}

		/// <summary>
		/// Code layout is a seed byte at index 0, then a payload, then two hex checksum digits. The
		/// length is taken from the whole decoded array. The stored checksum, XORed with the seed
		/// byte, must equal the XOR of the payload bytes.
		/// </summary>
		private static bool SplitCode(byte[] code, byte[] letters, int letterCount, byte[] extraLetters, int extraCount, byte[] digits)
		{
			byte[] letterBuffer = new byte[32];
			int length = Encoding.Default.GetString(code).Length;
			byte checksum = LicenseCrypto.FromHexDigit(code[length - 1]);
			checksum = (byte)(checksum + 16 * LicenseCrypto.FromHexDigit(code[length - 2]));
			checksum ^= code[0];
			if (LicenseCrypto.XorChecksum(code, 1, length - 3) != checksum)
			{
				return false;
			}
			int letterIndex = 0;
			int digitIndex = 0;
			int i = 1;
			// Letters and non-letters are split in their original order, so the interleaving
			// pattern MergeCode chose does not matter here.
			while (i < length - 2)
			{
				if (char.IsLetter((char)code[i]))
				{
					letterBuffer[letterIndex] = code[i];
					letterIndex++;
				}
				else
				{
					digits[digitIndex] = code[i];
					digitIndex++;
				}
				i++;
			}
			// The first letterCount collected letters go to letters and the next extraCount to
			// extraLetters. Extra letters are skipped when extraLetters is null or extraCount is
			// not positive.
			return LicenseCrypto.CopyBytes(letters, letterBuffer, 0, 0, letterCount) && (extraLetters == null || extraCount <= 0 || LicenseCrypto.CopyBytes(extraLetters, letterBuffer, letterCount, 0, extraCount));
		}

		private static bool MergeCode(byte[] code, byte[] letters, byte[] extraLetters, byte[] digits)
		{
			// Next(0, 9) excludes 9, so the seed digit written to code[0] is '0'–'8'.
			int randSeed = new Random().Next(0, 9);
			int letterCount = 0;
			int digitCount = 0;
			int extraCount = 0;
			int letterIndex = 0;
			int digitIndex = 0;
			byte[] letterBuffer = new byte[20];
			letterCount = LicenseCrypto.GetTextLength(letters);
			if (digits != null)
			{
				digitCount = LicenseCrypto.GetTextLength(digits);
			}
			if (!LicenseCrypto.CopyBytes(letterBuffer, letters, 0, 0, letterCount))
			{
				return false;
			}
			// Extra letters are appended after the main letters in letterBuffer, which holds 20
			// bytes.
			if (extraLetters != null)
			{
				extraCount = LicenseCrypto.GetTextLength(extraLetters);
				LicenseCrypto.CopyBytes(letterBuffer, extraLetters, 0, letterCount, extraCount);
				letterCount += extraCount;
			}
			int pattern = LicenseCrypto.GetTimeSeed();
			code[0] = (byte)(randSeed + 48);
			int total = letterCount + digitCount;
			int i = 1;
			// Bit 0 of the pattern picks a letter and bit 1 a digit, falling back to the other
			// kind when one runs out. Once the pattern reaches zero, letters come first. For
			// example, pattern 5 (binary 101) gives a digit, a letter, a digit, then the remaining
			// letters.
			while (i < total + 1)
			{
				if ((pattern & 1) == 0)
				{
					if (letterIndex >= letterCount)
					{
						code[i] = digits[digitIndex];
						digitIndex++;
					}
					else
					{
						code[i] = letterBuffer[letterIndex];
						letterIndex++;
					}
				}
				else if (digitIndex >= digitCount)
				{
					code[i] = letterBuffer[letterIndex];
					letterIndex++;
				}
				else
				{
					code[i] = digits[digitIndex];
					digitIndex++;
				}
				pattern >>= 1;
				i++;
			}
			// code must hold total + 4 bytes: seed, payload, two hex checksum digits and a
			// terminating zero.
			byte checksum = LicenseCrypto.XorChecksum(code, 1, total);
			checksum ^= code[0];
			code[total + 1] = LicenseCrypto.ToHexDigit((byte)((int)checksum >> 4 & 15));
			code[total + 2] = LicenseCrypto.ToHexDigit((byte)((int)checksum & 15));
			code[total + 3] = 0;
			return true;
		}

		/// <summary>
		/// Undoes EncodeNumber's offset, then reads the decimal digits as year, month and day. Only
		/// a null argument makes it return false.
		/// </summary>
		private static bool DecodeDate(byte[] output, byte[] hostData, byte[] encoded, byte[] key)
		{
			byte[] digits = new byte[10];
			if (encoded == null || hostData == null || output == null || key == null)
			{
				return false;
			}
			int keyLength = LicenseCrypto.GetTextLength(key);
			// Only the first 12 bytes of hostData count toward the offset.
			int hostValue = LicenseCrypto.ProductModulo(hostData, 12, 400000);
			int keyValue = LicenseCrypto.ProductModulo(key, keyLength, 400000);
			int number = int.Parse(Encoding.Default.GetString(encoded));
			number -= hostValue;
			number -= keyValue;
			string value = number.ToString();
			byte[] bytes = Encoding.Default.GetBytes(value);
			LicenseCrypto.CopyBytes(digits, bytes, 0, 0, bytes.Length);
			int year;
			int month;
			int day;
			// A six-digit value is read as YYMMDD. A shorter one (a leading zero lost by int
			// formatting) is read as YMMDD; for example 50101 gives year 5, month 1, day 1.
			if (LicenseCrypto.GetTextLength(digits) > 5)
			{
				year = ((int)digits[0] - 48) * 10 + (int)digits[1] - 48;
				month = ((int)digits[2] - 48) * 10 + (int)digits[3] - 48;
				day = ((int)digits[4] - 48) * 10 + (int)digits[5] - 48;
			}
			else
			{
				year = (int)digits[0] - 48;
				month = ((int)digits[1] - 48) * 10 + (int)digits[2] - 48;
				day = ((int)digits[3] - 48) * 10 + (int)digits[4] - 48;
			}
			// Years 0–38 become 100–138, matching the years-since-1900 count used by
			// ToUnixSeconds.
			if (year <= 38)
			{
				year += 100;
			}
			output[0] = (byte)year;
			output[1] = (byte)month;
			output[2] = (byte)day;
			return true;
		}

		/// <summary>
		/// Inverse of EncodeNumber. The digits are copied without a terminator, so the output
		/// buffer must start zeroed.
		/// </summary>
		private static bool DecodeNumber(byte[] output, byte[] hostData, byte[] encoded, byte[] key)
		{
			if (encoded == null || hostData == null || output == null || key == null)
			{
				return false;
			}
			int length = LicenseCrypto.GetTextLength(key);
			int hostValue = LicenseCrypto.ProductModulo(hostData, 12, 400000);
			int keyValue = LicenseCrypto.ProductModulo(key, length, 400000);
			int number = int.Parse(Encoding.Default.GetString(encoded));
			number -= hostValue;
			number -= keyValue;
			string value = number.ToString();
			byte[] bytes = Encoding.Default.GetBytes(value);
			LicenseCrypto.CopyBytes(output, bytes, 0, 0, bytes.Length);
			return true;
		}

		/// <summary>
		/// Adds both offsets to the number. For example, plain 240315 with offsets 1000 and 2000
		/// gives "243315", which DecodeNumber maps back with the same host data and key.
		/// </summary>
		private static bool EncodeNumber(byte[] output, byte[] hostData, byte[] plain, byte[] key)
		{
			if (output == null || hostData == null || plain == null || key == null)
			{
				return false;
			}
			int length = LicenseCrypto.GetTextLength(key);
			int hostValue = LicenseCrypto.ProductModulo(hostData, 12, 400000);
			int keyValue = LicenseCrypto.ProductModulo(key, length, 400000);
			int number = int.Parse(Encoding.Default.GetString(plain));
			number += hostValue;
			number += keyValue;
			string value = number.ToString();
			byte[] bytes = Encoding.Default.GetBytes(value);
			LicenseCrypto.CopyBytes(output, bytes, 0, 0, bytes.Length);
			return true;
		}

		/// <summary>
		/// Each of the product's four bytes, high to low, is XORed with key bytes 3, 4, 5 and 8 and
		/// reduced to 'A'–'Z'. The key therefore needs at least nine bytes.
		/// </summary>
		private static bool BuildHostTag(byte[] output, byte[] hostData, byte[] key)
		{
			if (output == null || hostData == null || key == null)
			{
				return false;
			}
			int product = LicenseCrypto.ByteProduct(hostData, 12);
			output[0] = (byte)((((product >> 24) & 255) ^ (int)key[3]) % 26 + 65);
			output[1] = (byte)((((product >> 16) & 255) ^ (int)key[4]) % 26 + 65);
			output[2] = (byte)((((product >> 8) & 255) ^ (int)key[5]) % 26 + 65);
			output[3] = (byte)(((product & 255) ^ (int)key[8]) % 26 + 65);
			output[4] = 0;
			return true;
		}

		/// <summary>
		/// The key byte sum wraps modulo 256. One letter is produced per key character, so source
		/// must be at least as long as the key text and output one byte longer.
		/// </summary>
		private static bool BuildNameTag(byte[] output, byte[] source, byte[] key)
		{
			byte sum = 0;
			if (output == null || source == null || key == null)
			{
				return false;
			}
			byte letter;
			int length = LicenseCrypto.GetTextLength(key);
			int i = 0;
			while (i < length)
			{
				sum += key[i];
				i++;
			}
			i = 0;
			while (i < length)
			{
				letter = (byte)(((int)(source[i] ^ key[i]) + (int)sum) % 26 + 65);
				output[i] = letter;
				i++;
			}
			output[length] = 0;
			return true;
		}

		/// <summary>
		/// Returns true unless the decoded text contains the StringTable marker string.
		/// </summary>
		public static bool IsEncoded(byte[] data)
		{
			string text = Encoding.Default.GetString(data);
			return !text.Contains(StringTable.StringDecoder.Decode(-1330159438 ^ -1330155908));
		}

		public static bool IsWellFormed(byte[] data)
		{
			// Encoded text whose trailing two hex digits hold the checksum, as DecryptLicense checks it.
			if (!LicenseCrypto.IsEncoded(data))
			{
				return false;
			}
			int length = LicenseCrypto.GetTextLength(data);
			// A seed byte plus two checksum digits is the shortest text that can pass.
			if (length < 3)
			{
				return false;
			}
			byte checksum = (byte)(LicenseCrypto.FromHexDigit(data[length - 1]) + LicenseCrypto.FromHexDigit(data[length - 2]) * 16);
			checksum ^= data[0];
			return LicenseCrypto.XorChecksum(data, 1, length - 3) == checksum;
		}

		public static bool DecryptLicense(byte[] output, byte[] input, byte[] key)
		{
			byte[] decoded = new byte[256];
			try
			{
				// Text without the encoding marker is passed through unchanged.
				if (!LicenseCrypto.IsEncoded(input))
				{
					LicenseCrypto.CopyBytes(output, input, 0, 0, LicenseCrypto.GetTextLength(input));
					return true;
				}
				int length = LicenseCrypto.GetTextLength(input);
				if (length == 0)
				{
					return false;
				}
				byte checksum = LicenseCrypto.FromHexDigit(input[length - 1]);
				checksum = (byte)(checksum + LicenseCrypto.FromHexDigit(input[length - 2]) * 16);
				checksum ^= input[0];
				if (LicenseCrypto.XorChecksum(input, 1, length - 3) != checksum)
				{
					return false;
				}
				// After dropping the checksum digits, pairs of hex digits are decoded starting
				// from index 0. Each byte is XORed with key[i % 12], so the key needs at least 12
				// bytes and output needs length / 2 + 1 bytes.
				length -= 2;
				int i = 0;
				while (i < length / 2)
				{
					decoded[i] = (byte)(LicenseCrypto.FromHexDigit(input[i * 2]) << 4);
					decoded[i] += LicenseCrypto.FromHexDigit(input[i * 2 + 1]);
					i++;
				}
				int count = length / 2;
				i = 0;
				while (i < count)
				{
					output[i] = (byte)(decoded[i] ^ key[i % 12]);
					i++;
				}
				output[count] = 0;
				return true;
			}
			catch (LicenseException ex)
			{
				throw ex;
			}
			catch (Exception ex)
			{
				throw new LicenseException(2000, ex.Message);
			}
		}

		/// <summary>
		/// Each input byte is XORed with key[i % 12] and appended in a StringTable format. A
		/// checksum over the first length * 2 characters of that text is appended in a second
		/// format. If output is too small, CopyTo throws, which is reported as LicenseException
		/// 2000.
		/// </summary>
		public static bool EncryptLicense(byte[] output, byte[] input, byte[] key)
		{
			try
			{
				int length = LicenseCrypto.GetTextLength(input);
				if (length == 0)
				{
					return false;
				}
				StringBuilder stringBuilder = new StringBuilder((length + 1) * 2);
				int i = 0;
				while (i < length)
				{
					byte value = (byte)(input[i] ^ key[i % 12]);
					stringBuilder.AppendFormat(StringTable.StringDecoder.Decode(-1067446928 ^ -1067449436), value);
					i++;
				}
				string hex = stringBuilder.ToString();
				byte checksum = LicenseCrypto.XorChecksum(Encoding.Default.GetBytes(hex), 0, length * 2);
				stringBuilder.AppendFormat(StringTable.StringDecoder.Decode(-1335828767 ^ -1335832523), checksum);
				byte[] bytes = Encoding.Default.GetBytes(stringBuilder.ToString());
				bytes.CopyTo(output, 0);
				return true;
			}
			catch (LicenseException ex)
			{
				throw ex;
			}
			catch (Exception ex)
			{
				throw new LicenseException(2000, ex.Message);
			}
		}

		/// <summary>
		/// Splits the code as 11 letters, 4 extra letters and digits, then decodes the digits into
		/// a three-byte date.
		/// </summary>
		public static bool DecryptPayload(byte[] code, byte[] key, byte[] hostData, byte[] output)
		{
			byte[] letters = new byte[15];
			byte[] extraLetters = new byte[15];
			byte[] digits = new byte[10];
			try
			{
				if (!LicenseCrypto.SplitCode(code, letters, 11, extraLetters, 4, digits))
				{
					return false;
				}
				return LicenseCrypto.DecodeDate(output, hostData, digits, key);
			}
			catch (LicenseException ex)
			{
				throw ex;
			}
			catch (Exception ex)
			{
				throw new LicenseException(2000, ex.Message);
			}
		}

		public static bool ValidateCode(byte[] code, byte[] key, byte[] hostData, byte[] output)
		{
			byte[] letters = new byte[15];
			byte[] digits = new byte[10];
			byte[] keyPart = new byte[15];
			try
			{
				// Keys shorter than 12 characters raise 1007. Only the first 12 bytes,
				// zero-terminated, are used.
				if (LicenseCrypto.GetTextLength(key) < 12)
				{
					throw new LicenseException(1007, LicenseCrypto.GetErrorMessage(1007));
				}
				LicenseCrypto.CopyBytes(keyPart, key, 0, 0, 12);
				keyPart[12] = 0;
				LicenseCrypto.SplitCode(code, letters, 12, null, 0, digits);
				if (!LicenseCrypto.DecodeDate(output, hostData, digits, keyPart))
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch (LicenseException ex)
			{
				throw ex;
			}
			catch (Exception ex)
			{
				throw new LicenseException(2000, ex.Message);
			}
		}

		public static bool CreateCode(byte[] code, byte[] key, byte[] hostData, byte[] number)
		{
			// The name tag from host data and the 12-byte key is merged with the encoded number;
			// no host tag is added.
			byte[] letters = new byte[40];
			byte[] digits = new byte[10];
			byte[] keyPart = new byte[15];
			try
			{
				if (LicenseCrypto.GetTextLength(key) < 12)
				{
					throw new LicenseException(1007, LicenseCrypto.GetErrorMessage(1007));
				}
				LicenseCrypto.CopyBytes(keyPart, key, 0, 0, 12);
				keyPart[12] = 0;
				LicenseCrypto.BuildNameTag(letters, hostData, keyPart);
				LicenseCrypto.EncodeNumber(digits, hostData, number, keyPart);
				LicenseCrypto.MergeCode(code, letters, null, digits);
				return true;
			}
			catch (LicenseException ex)
			{
				throw ex;
			}
			catch (Exception ex)
			{
				throw new LicenseException(2000, ex.Message);
			}
		}

		/// <summary>
		/// Produces the 11 + 4 letter layout that VerifyCode and IsWithinLimit split. nameTag holds
		/// 12 bytes, so nameKey text must stay under 12 characters. length receives the final code
		/// length.
		/// </summary>
		public static bool GenerateLicense(byte[] code, out int length, byte[] hostData, byte[] nameKey, byte[] hostKey, byte[] number)
		{
			byte[] nameTag = new byte[12];
			byte[] hostTag = new byte[5];
			byte[] digits = new byte[10];
			try
			{
				length = 0;
				LicenseCrypto.BuildNameTag(nameTag, hostData, nameKey);
				LicenseCrypto.BuildHostTag(hostTag, hostData, hostKey);
				LicenseCrypto.EncodeNumber(digits, hostData, number, hostKey);
				LicenseCrypto.MergeCode(code, nameTag, hostTag, digits);
				length = LicenseCrypto.GetTextLength(code);
				return true;
			}
			catch (LicenseException ex)
			{
				throw ex;
			}
			catch (Exception ex)
			{
				throw new LicenseException(2000, ex.Message);
			}
		}

		public static bool CheckExpiry(byte[] key, byte[] code, byte[] hostData, byte[] today)
		{
			byte[] keyPart = new byte[14];
			byte[] letters = new byte[22];
			byte[] expectedLetters = new byte[22];
			byte[] digits = new byte[10];
			byte[] limitDigits = new byte[10];
			try
			{
				if (LicenseCrypto.GetTextLength(key) < 12)
				{
					throw new LicenseException(1007, LicenseCrypto.GetErrorMessage(1007));
				}
				LicenseCrypto.CopyBytes(keyPart, key, 0, 0, 12);
				keyPart[12] = 0;
				// This layout has 12 name letters and no host tag. The letters must match the tag
				// rebuilt from the host data and key before the limit is read.
				LicenseCrypto.SplitCode(code, letters, 12, null, 0, digits);
				LicenseCrypto.BuildNameTag(expectedLetters, hostData, keyPart);
				if (LicenseCrypto.CompareCodes(letters, expectedLetters) != 0)
				{
					return false;
				}
				LicenseCrypto.DecodeNumber(limitDigits, hostData, digits, keyPart);
				int current = LicenseCrypto.ParseNumber(today);
				int limit = LicenseCrypto.ParseNumber(limitDigits);
				// Values above 380101 raise 1005 instead of being compared. Otherwise the result
				// is true while the current value does not exceed the decoded limit.
				if (current > 380101)
				{
					throw new LicenseException(1005, LicenseCrypto.GetErrorMessage(1005));
				}
				if (current > limit)
				{
					return false;
				}
				else
				{
					return true;
				}
			}
			catch (LicenseException ex)
			{
				throw ex;
			}
			catch (Exception ex)
			{
				throw new LicenseException(2000, ex.Message);
			}
		}

		public static bool IsWithinLimit(byte[] value, byte[] code, byte[] hostData, byte[] key)
		{
			byte[] letters = new byte[15];
			byte[] extraLetters = new byte[15];
			byte[] digits = new byte[10];
			byte[] limitDigits = new byte[10];
			try
			{
				// The letters are not checked here; only the decoded limit matters, and the key is
				// used as given.
				LicenseCrypto.SplitCode(code, letters, 11, extraLetters, 4, digits);
				LicenseCrypto.DecodeNumber(limitDigits, hostData, digits, key);
				int current = LicenseCrypto.ParseNumber(value);
				int limit = LicenseCrypto.ParseNumber(limitDigits);
				if (current > 380101)
				{
					throw new LicenseException(1005, LicenseCrypto.GetErrorMessage(1005));
				}
				if (current > limit)
				{
					return false;
				}
				else
				{
					return true;
				}
			}
			catch (LicenseException ex)
			{
				throw ex;
			}
			catch (Exception ex)
			{
				throw new LicenseException(2000, ex.Message);
			}
		}

		/// <summary>
		/// A name-tag mismatch raises 1003 and a host-tag mismatch raises 1004. The digits are not
		/// examined.
		/// </summary>
		public static bool VerifyCode(byte[] code, byte[] hostData, byte[] nameKey, byte[] hostKey)
		{
			byte[] letters = new byte[15];
			byte[] expectedLetters = new byte[15];
			byte[] hostLetters = new byte[15];
			byte[] expectedHostLetters = new byte[15];
			byte[] digits = new byte[10];
			try
			{
				LicenseCrypto.SplitCode(code, letters, 11, hostLetters, 4, digits);
				LicenseCrypto.BuildNameTag(expectedLetters, hostData, nameKey);
				if (LicenseCrypto.CompareCodes(letters, expectedLetters) != 0)
				{
					throw new LicenseException(1003, LicenseCrypto.GetErrorMessage(1003));
				}
				LicenseCrypto.BuildHostTag(expectedHostLetters, hostData, hostKey);
				if (LicenseCrypto.CompareCodes(hostLetters, expectedHostLetters) != 0)
				{
					throw new LicenseException(1004, LicenseCrypto.GetErrorMessage(1004));
				}
				return true;
			}
			catch (LicenseException ex)
			{
				throw ex;
			}
			catch (Exception ex)
			{
				throw new LicenseException(2000, ex.Message);
			}
		}

		public static string ComputeHashHex(string text)
		{
			byte[] bytes = Encoding.Default.GetBytes(text);
			// BitConverter lays out the hash bytes in machine order. A StringTable string is then
			// removed and the result uppercased.
			string result = BitConverter.ToString(BitConverter.GetBytes(LicenseCrypto.ElfHash(bytes, bytes.Length))).Replace(StringTable.StringDecoder.Decode(-1449285208 ^ -1449285812), "").ToUpper();
			return result;
		}

		/// <summary>
		/// Days before each month in a non-leap year, with index 12 as the year's end.
		/// FromUnixSeconds adds one for March onward in leap years.
		/// </summary>
		private static uint[] monthOffsets = new uint[]
		{
			0u, 31u, 59u, 90u, 120u, 151u, 181u, 212u, 243u, 273u, 304u, 334u, 365u
		};
	}
}
