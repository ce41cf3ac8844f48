using System;

namespace StringTable
{
	/// <summary>
	/// Stand-in for the encoded string table through which CLI reads its own strings. The table is
	/// not in the repository, and by the project's rules no string is decoded and none is put here
	/// in plain text. Every lookup therefore throws, so each licence path that needs one of these
	/// strings refuses: LicenseFile, LicenseClient and the section parsing fail, and their callers
	/// report the licence as not loaded (null, Corrupted, or an exception), as they already do for
	/// any error.
	/// </summary>
	internal static class StringDecoder
	{
		internal static string Decode(int id)
		{
			throw new NotSupportedException("CLI string table is not available (entry " + id + ").");
		}

		internal static string G5wsoQCN9T(int id)
		{
			return Decode(id);
		}
	}
}
