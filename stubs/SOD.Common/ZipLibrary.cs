// Stands in for SOD.Common.ZipLibrary (SOD.Common library, not in the repository). Extraction is
// handed on to DotNetZip (Ionic.Zip), which also reads password-protected archives.
using System;
using System.IO;
using Ionic.Zip;

namespace SOD.Common
{
	public static partial class ZipLibrary
	{
		public class ArchiveProgressEventArgs : EventArgs
		{
			public ArchiveProgressEventArgs(int progressPercentage, string currentEntryName)
			{
				ProgressPercentage = progressPercentage;
				CurrentEntryName = currentEntryName;
			}

			public int ProgressPercentage { get; private set; }

			public string CurrentEntryName { get; private set; }
		}

		public static event EventHandler<ArchiveProgressEventArgs> ArchiveProgressChanged;

		public static void ExtractArchive(string archive, string destination)
		{
			ExtractArchive(archive, destination, null);
		}

		public static void ExtractArchive(string archive, string destination, string password)
		{
			ExtractArchive(archive, destination, password, null, OverwriteMethod.ReplaceAll, false);
		}

		/// <summary>
		/// Extracts the archive into the destination folder, raising ArchiveProgressChanged after
		/// each entry. fileFilter (a wildcard such as "*.ini", or null for all) limits the entries
		/// extracted; with flatten, entries are written without their folders. A wrong password or a
		/// damaged archive throws.
		/// </summary>
		public static void ExtractArchive(string archive, string destination, string password, string fileFilter, OverwriteMethod overwrite, bool flatten)
		{
			Wildcard filter = fileFilter == null ? null : new Wildcard(fileFilter, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
			Directory.CreateDirectory(destination);

			using (ZipFile zip = ZipFile.Read(archive))
			{
				if (password != null)
					zip.Password = password;
				zip.FlattenFoldersOnExtract = flatten;

				int done = 0;
				int total = zip.Count;
				foreach (ZipEntry entry in zip)
				{
					done++;
					if (filter != null && !filter.IsMatch(Path.GetFileName(entry.FileName)))
						continue;

					string target = Path.Combine(destination, flatten ? Path.GetFileName(entry.FileName) : entry.FileName);
					if (!entry.IsDirectory && File.Exists(target) && overwrite == OverwriteMethod.ReplaceAll)
						File.SetAttributes(target, FileAttributes.Normal);
					entry.Extract(destination, overwrite == OverwriteMethod.ReplaceAll ? ExtractExistingFileAction.OverwriteSilently : ExtractExistingFileAction.DoNotOverwrite);

					ArchiveProgressChanged?.Invoke(null, new ArchiveProgressEventArgs(done * 100 / total, entry.FileName));
				}
			}
		}
	}
}
