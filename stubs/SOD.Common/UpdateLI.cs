// Stands in for SOD.Common.UpdateLI (SOD.Common library, not in the repository).
using System.IO;

namespace SOD.Common
{
	/// <summary>
	/// Writes the "updateli.yes" marker file that tells the device its licence was updated.
	/// </summary>
	public static partial class UpdateLI
	{
		public const string FileName = "updateli.yes";

		/// <summary>
		/// Creates the marker in the folder (when the folder exists). An existing marker is kept
		/// unless overwriteIfExist is set.
		/// </summary>
		public static bool Create(string folder, bool overwriteIfExist)
		{
			if (!Directory.Exists(folder))
				return false;

			string path = Path.Combine(folder, FileName);
			if (File.Exists(path) && !overwriteIfExist)
				return true;

			if (File.Exists(path))
				File.SetAttributes(path, FileAttributes.Normal);
			File.WriteAllText(path, string.Empty);
			return true;
		}
	}
}
