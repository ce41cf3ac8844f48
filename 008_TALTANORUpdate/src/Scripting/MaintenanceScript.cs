/*
 * Runs maintenance and finalize scripts, which are plain text files of DEL, MD/MKD, COPY, RENAME
 * and ATTR commands kept in one script directory. Execute reads the chosen script through
 * ReadScript, puts the drive letter in place of each '@', and sends each line by its command
 * prefix to a directory, file or attribute handler. Directory commands and wildcard operations
 * swallow their own errors, while errors from single-file and attribute commands stop the run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using SOD.Common;

namespace TALTANOR.Update.Scripting
{
	internal class MaintenanceScript
	{
		public MaintenanceScript(string scriptDir)
		{
			// Set only here; every script file name is resolved under this directory.
			this.scriptDirectory = scriptDir;
		}

		private List<string> ReadScript(MaintenanceScript.ScriptType e)
		{
			// An unlisted enum value leaves the path empty, File.Exists returns false, and an
			// empty list comes back.
			string path = string.Empty;
			switch (e)
			{
			case MaintenanceScript.ScriptType.Maintenance:
				path = Path.Combine(this.scriptDirectory, "maintenance.txt");
				break;
			case MaintenanceScript.ScriptType.Finalize:
				path = Path.Combine(this.scriptDirectory, "finalize.txt");
				break;
			}
			List<string> list = new List<string>();
			if (!File.Exists(path))
			{
				return list;
			}
			StreamReader streamReader = new StreamReader(path);
			for (;;)
			{
				string text = streamReader.ReadLine();
				// Reading stops at the first line shorter than five characters, so any lines after
				// it are never run.
				if (text == null || text.Length < 5)
				{
					break;
				}
				// Lines starting with an apostrophe or with REM in any case are comments and are
				// skipped.
				if (text[0] != '\'' && !text.ToUpper().StartsWith("REM"))
				{
					list.Add(text);
				}
			}
			streamReader.Close();
			return list;
		}

		public bool ScriptExists(MaintenanceScript.ScriptType e)
		{
			string path = string.Empty;
			switch (e)
			{
			case MaintenanceScript.ScriptType.Maintenance:
				path = Path.Combine(this.scriptDirectory, "maintenance.txt");
				break;
			case MaintenanceScript.ScriptType.Finalize:
				path = Path.Combine(this.scriptDirectory, "finalize.txt");
				break;
			default:
				// Unknown script types report false instead of checking a path.
				return false;
			}
			return File.Exists(path);
		}

		public void Execute(MaintenanceScript.ScriptType e, string drive)
		{
			List<string> list = this.ReadScript(e);
			if (list.Count == 0)
			{
				return;
			}
			// The first exception from a file or attribute command ends the whole run, the
			// remaining lines are skipped, and the exception is passed on to the caller.
			try
			{
				foreach (string text in list)
				{
					// Each '@' becomes the drive's first character, so with drive "D:\" the line
					// "COPY @:\a.dll @:\b.dll" becomes "COPY D:\a.dll D:\b.dll".
					string text2 = text.Replace('@', drive[0]);
					// Matching is by prefix in upper case, so "MKDIR" also counts as a directory
					// command; lines with any other prefix are ignored.
					if (text2.ToUpper().StartsWith("DEL") || text2.ToUpper().StartsWith("MKD") || text2.ToUpper().StartsWith("MD"))
					{
						this.ExecuteDirectoryCommand(text2);
					}
					else if (text2.ToUpper().StartsWith("COPY") || text2.ToUpper().StartsWith("RENAME"))
					{
						this.ExecuteFileCommand(text2);
					}
					else if (text2.ToUpper().StartsWith("ATTR"))
					{
						this.ExecuteAttributeCommand(text2);
					}
				}
			}
			catch (Exception ex)
			{
				string message = ex.Message;
				throw;
			}
		}

		private void ExecuteDirectoryCommand(string command)
		{
			string[] array = command.Split(new char[]
			{
				' '
			});
			string text = array[0].ToUpper();
			// The path is everything after the first word, trimmed, so here a path may contain
			// spaces: "DEL C:\tmp\*.log" gives "DEL" and "C:\tmp\*.log".
			string text2 = command.Remove(0, array[0].Length);
			text2 = text2.Trim();
			try
			{
				if (text.StartsWith("DEL"))
				{
					if (text2.Contains("*") || text2.Contains("?"))
					{
						// A '*' or '?' anywhere in the path turns the delete into a pattern
						// delete.
						this.DeleteMatchingFiles(text2);
					}
					else if (File.Exists(text2) || Directory.Exists(text2))
					{
						if (File.Exists(text2))
						{
							FileSystemHelper.RemoveFile(text2);
							return;
						}
						FileSystemHelper.RemoveDirectory(text2);
					}
				}
				else if (text.StartsWith("MKD") || text.StartsWith("MD"))
				{
					if (!Directory.Exists(text2))
					{
						Directory.CreateDirectory(text2);
					}
				}
			}
			catch
			{
			}
		}

		private void ExecuteFileCommand(string command)
		{
			string text = command;
			string[] array = text.Split(new char[]
			{
				' '
			});
			// Source and target are the second and third space-separated words, so these paths
			// cannot contain spaces.
			string text2 = array[1];
			string text3 = array[2];
			string text4 = array[0].ToUpper();
			// The word must equal COPY or RENAME exactly; other words with those prefixes return
			// without acting.
			if (!(text4 == "COPY"))
			{
				if (!(text4 == "RENAME"))
				{
					return;
				}
				if (File.Exists(text2))
				{
					FileAttributes attributes = File.GetAttributes(text2);
					// Attributes are cleared so a read-only source can be moved, and the saved
					// attributes are put back on the new name.
					File.SetAttributes(text2, FileAttributes.Normal);
					if (File.Exists(text3))
					{
						FileSystemHelper.RemoveFile(text3);
					}
					File.Move(text2, text3);
					File.SetAttributes(text3, attributes);
					return;
				}
			}
			else
			{
				// With a '*' the target is taken as a directory and matching files keep their
				// names.
				if (text.Contains("*"))
				{
					this.CopyMatchingFiles(text2, text3);
					return;
				}
				if (File.Exists(text2))
				{
					FileAttributes attributes2 = File.GetAttributes(text2);
					if (File.Exists(text3))
					{
						// A read-only target is made normal first so the overwrite can succeed;
						// the copy then takes the source's attributes.
						File.SetAttributes(text3, FileAttributes.Normal);
					}
					File.Copy(text2, text3, true);
					File.SetAttributes(text3, attributes2);
				}
			}
		}

		private void ExecuteAttributeCommand(string command)
		{
			string[] array = command.Split(new char[]
			{
				' '
			});
			string text = array[0];
			int upperBound = array.GetUpperBound(0);
			string text3 = array[1];
			// upperBound above 1 means at least one flag follows the path.
			if (text.ToUpper().StartsWith("ATTR") && (File.Exists(text3) || Directory.Exists(text3)) && upperBound > 1)
			{
				File.SetAttributes(text3, FileAttributes.Normal);
				FileAttributes fileAttributes = 0;
				// Only +R and +H are recognized, so "ATTR C:\x.dll +R +H" sets ReadOnly and
				// Hidden.
				for (int num = 2; num < upperBound + 1; num++)
				{
					string a = array[num].ToUpper();
					if (!(a == "+R"))
					{
						if (a == "+H")
						{
							fileAttributes |= FileAttributes.Hidden;
						}
					}
					else
					{
						fileAttributes |= FileAttributes.ReadOnly;
					}
				}
				File.SetAttributes(text3, fileAttributes);
			}
		}

		private void DeleteMatchingFiles(string command)
		{
			try
			{
				string directoryName = Path.GetDirectoryName(command);
				string text = Path.GetFileName(command);
				DirectoryInfo directoryInfo = new DirectoryInfo(directoryName);
				// GetFiles applies the pattern to the top directory only, without subdirectories.
				foreach (FileInfo fileInfo in directoryInfo.GetFiles(text))
				{
					if (File.Exists(fileInfo.FullName))
					{
						FileSystemHelper.RemoveFile(fileInfo.FullName);
					}
				}
			}
			catch
			{
			}
		}

		private void CopyMatchingFiles(string sourceSpecification, string target)
		{
			try
			{
				string directoryName = Path.GetDirectoryName(sourceSpecification);
				string searchPattern = Path.GetFileName(sourceSpecification);
				DirectoryInfo directoryInfo = new DirectoryInfo(directoryName);
				IEnumerable<FileInfo> files = directoryInfo.GetFiles();
				// Names are matched case-insensitively against every file in the source directory.
				Wildcard wildcard = new Wildcard(searchPattern, RegexOptions.IgnoreCase);
				foreach (FileInfo fileInfo in files)
				{
					if (wildcard.IsMatch(fileInfo.Name))
					{
						string path = Path.Combine(target, fileInfo.Name);
						if (File.Exists(path))
						{
							File.SetAttributes(path, FileAttributes.Normal);
						}
						if (File.Exists(fileInfo.FullName))
						{
							File.Copy(fileInfo.FullName, path, true);
						}
					}
				}
			}
			catch
			{
			}
		}

		private IEnumerable<FileInfo> EnumerateFilesAndRemoveDirectories(DirectoryInfo dirInfo, string searchPattern)
		{
			foreach (DirectoryInfo directoryInfo in dirInfo.GetDirectories())
			{
				foreach (FileInfo fileInfo in this.EnumerateFilesAndRemoveDirectories(directoryInfo, searchPattern))
				{
					yield return fileInfo;
				}
			}
			foreach (FileInfo fileInfo2 in dirInfo.GetFiles(searchPattern))
			{
				yield return fileInfo2;
			}
			// Runs only after the caller has enumerated all files below this directory, so
			// subdirectories are deleted first.
			Directory.Delete(dirInfo.FullName);
		}

		private string scriptDirectory;

		public enum ScriptType
		{
			Maintenance,
			Finalize
		}
	}
}
