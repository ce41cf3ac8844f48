// Stands in for SOD.Common.FileSystemHelper (SOD.Common library, not in the repository): file and
// folder operations that clear read-only/hidden attributes in the way, and a folder copy that
// reports its progress.
using System;
using System.IO;

namespace SOD.Common
{
	public static partial class FileSystemHelper
	{
		public class CopyProgressEventArgs : EventArgs
		{
			public CopyProgressEventArgs(int progressPercentage, string currentEntryName)
			{
				ProgressPercentage = progressPercentage;
				CurrentEntryName = currentEntryName;
			}

			public int ProgressPercentage { get; private set; }

			public string CurrentEntryName { get; private set; }
		}

		public static event EventHandler<CopyProgressEventArgs> CopyProgressChanged;

		/// <summary>
		/// Creates the folder; with emptyIfExists an existing folder is removed first, so it starts empty.
		/// </summary>
		public static void DirectoryCreate(string path, bool emptyIfExists)
		{
			if (emptyIfExists && Directory.Exists(path))
				RemoveDirectory(path);
			Directory.CreateDirectory(path);
		}

		/// <summary>
		/// Removes the folder and everything in it, also read-only or hidden entries.
		/// </summary>
		public static void RemoveDirectory(string path)
		{
			if (!Directory.Exists(path))
				return;
			DirectoryInfo directory = new DirectoryInfo(path);
			foreach (FileSystemInfo entry in directory.GetFileSystemInfos("*", SearchOption.AllDirectories))
				entry.Attributes = FileAttributes.Normal;
			directory.Attributes = FileAttributes.Normal;
			directory.Delete(true);
		}

		/// <summary>
		/// Removes the file (also a read-only one) if it exists.
		/// </summary>
		public static void RemoveFile(string path)
		{
			if (!File.Exists(path))
				return;
			File.SetAttributes(path, FileAttributes.Normal);
			File.Delete(path);
		}

		/// <summary>
		/// Moves the file, replacing the target. Nothing happens when the source does not exist.
		/// </summary>
		public static void MoveFile(string source, string destination)
		{
			if (!File.Exists(source))
				return;
			RemoveFile(destination);
			File.Move(source, destination);
		}

		public static void SetFileAttributes(string path, FileAttributes attributes)
		{
			if (File.Exists(path) || Directory.Exists(path))
				File.SetAttributes(path, attributes);
		}

		public static void SetDirectoryAttributes(string path, FileAttributes attributes)
		{
			if (Directory.Exists(path))
				new DirectoryInfo(path).Attributes = attributes | FileAttributes.Directory;
		}

		/// <summary>
		/// Counts the files in the folder (and its subfolders when recursive).
		/// </summary>
		public static long DirectoryFileCount(DirectoryInfo directory, bool recursive)
		{
			if (!directory.Exists)
				return 0;
			return directory.GetFiles("*", recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly).LongLength;
		}

		/// <summary>
		/// Copies the folder's files (and subfolders when recursive) into the destination. With
		/// reportProgress, CopyProgressChanged is raised after each file.
		/// </summary>
		public static void DirectoryCopy(string source, string destination, bool recursive, OverwriteMethod overwrite, bool reportProgress)
		{
			DirectoryInfo sourceDirectory = new DirectoryInfo(source);
			FileInfo[] files = sourceDirectory.GetFiles("*", recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly);
			Directory.CreateDirectory(destination);

			for (int i = 0; i < files.Length; i++)
			{
				string relative = files[i].FullName.Substring(sourceDirectory.FullName.TrimEnd(Path.DirectorySeparatorChar).Length + 1);
				string target = Path.Combine(destination, relative);
				Directory.CreateDirectory(Path.GetDirectoryName(target));
				if (File.Exists(target) && overwrite == OverwriteMethod.ReplaceAll)
					File.SetAttributes(target, FileAttributes.Normal);
				files[i].CopyTo(target, overwrite == OverwriteMethod.ReplaceAll);

				if (reportProgress)
					CopyProgressChanged?.Invoke(null, new CopyProgressEventArgs((i + 1) * 100 / files.Length, relative));
			}
		}
	}
}
