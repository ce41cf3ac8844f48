/*
 * Runs small file-system scripts stored as "maintenance.txt" or "finalize.txt" in a root folder
 * given at construction. ProcessInstructions reads the script through ReadInstructions, puts the
 * drive letter in place of each '@', and sends each line by its leading keyword to the
 * delete/make-directory, copy/rename or attribute handler; lines with any other keyword are
 * skipped. Failures inside the delete, make-directory and wildcard handlers are swallowed, while
 * exceptions from plain copy, rename and attribute lines reach the caller and stop the remaining
 * lines.
 */
namespace TALTANOR.Update.ThirdPartyWrapper
{
	using System;
	using System.Collections.Generic;
	using System.IO;

	/// <summary>
	/// This class handles the processing of pre- and post- maintenance applications.
	/// </summary>
	internal class MaintenanceFileProcessor
	{
		/// <summary>
		/// The kind of instruction file to process.
		/// </summary>
		internal enum InstructionFileType
		{
			Maintenance = 0,
			Finalization = 1
		}

		private string _rootFolder;

		public MaintenanceFileProcessor(string rootFolder)
		{
			_rootFolder = rootFolder;
		}

		private List<string> ReadInstructions(InstructionFileType type)
		{
			// The file name depends only on the type, so both kinds of script live side by side in
			// the same root folder.
			string file = string.Empty;

			switch (type)
			{
				case InstructionFileType.Maintenance:
					file = Path.Combine(_rootFolder, "maintenance.txt");
					break;
				case InstructionFileType.Finalization:
					file = Path.Combine(_rootFolder, "finalize.txt");
					break;
			}

			List<string> instructions = new List<string>();

			// A missing script is not an error; it yields an empty list, which ProcessInstructions
			// treats as nothing to do.
			if (!File.Exists(file))
			{
				return instructions;
			}

			TextReader tr = new StreamReader(file);

			//read the instruction
			for (; ; )
			{
				string instruction = tr.ReadLine();
				// Reading stops at the first line shorter than five characters, so a blank line
				// ends the script and every line after it is ignored.
				if ((instruction == null) || (instruction.Length < 5))
					break;

				// Lines starting with an apostrophe or with "REM" in any case are comments and are
				// left out of the list.
				if (instruction[0] == '\'' || instruction.ToUpper().StartsWith("REM")) continue;
				instructions.Add(instruction);
			}

			tr.Close();

			return instructions;
		}

		/// <summary>
		/// This procedure will check to see if the maintenance file exists already.
		/// </summary>
		public bool InstructionFileExists(InstructionFileType type)
		{
			string file = string.Empty;

			switch (type)
			{
				case InstructionFileType.Maintenance:
					file = Path.Combine(_rootFolder, "maintenance.txt");
					break;
				case InstructionFileType.Finalization:
					file = Path.Combine(_rootFolder, "finalize.txt");
					break;
				// Any value outside the two named file types reports no file rather than building
				// a path.
				default:
					return false;
			}

			return File.Exists(file);
		}

		/// <summary>
		/// This procedure will read the maintenance/finalization file from the program directory.
		/// </summary>
		public void ProcessInstructions(InstructionFileType type, string driveLetter)
		{
			List<string> instructions = ReadInstructions(type);

			if (instructions.Count == 0)
			{
				return;
			}

			try
			{
				//process the instruction
				foreach (string i in instructions)
				{
					// Every '@' becomes the first character of the drive letter, so "DEL
					// @:\temp\a.txt" with drive "E:" targets "E:\temp\a.txt". An empty driveLetter
					// throws here, and the catch below then abandons all remaining instructions
					// and passes the error on to the caller.
					string instruction = i.Replace('@', driveLetter[0]);

					// Matching is by prefix, so "MKDIR" goes to the make-directory handler and
					// "DELTREE" to the delete handler.
					if (instruction.ToUpper().StartsWith("DEL") ||
						instruction.ToUpper().StartsWith("MKD") ||
						instruction.ToUpper().StartsWith("MD"))
					{
						ExecuteDeleteOrMakeDirectory(instruction);
					}
					else if (instruction.ToUpper().StartsWith("COPY") ||
						instruction.ToUpper().StartsWith("RENAME"))
					{
						ExecuteCopyOrRename(instruction);
					}
					else if (instruction.ToUpper().StartsWith("ATTR"))
					{
						ExecuteAttribute(instruction);
					}
				}
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// This procedure will execute a DEL, MKDIR command.
		/// </summary>
		private void ExecuteDeleteOrMakeDirectory(string instruction)
		{
			string[] tokens = instruction.Split(' ');

			string command = tokens[0].ToUpper();
			// The path is everything after the first token, so for delete and make-directory lines
			// a path containing spaces stays whole.
			string path = instruction.Remove(0, tokens[0].Length);

			path = path.Trim();

			try
			{
				if (command.StartsWith("DEL"))
				{
					// A '*' or '?' anywhere in the path turns the line into a pattern delete
					// within one folder; otherwise a file is tried before a directory.
					if (path.Contains("*") || path.Contains("?"))
					{
						DeleteWildcard(path);
					}
					else if (File.Exists(path) || Directory.Exists(path))
					{
						if (File.Exists(path))
						{
							SOD.Common.FileSystemHelper.RemoveFile(path);
						}
						else
						{
							SOD.Common.FileSystemHelper.RemoveDirectory(path);
						}
					}
				}
				else if (command.StartsWith("MKD"))
				{
					if (!Directory.Exists(path))
					{
						Directory.CreateDirectory(path);
					}
				}
				else if (command.StartsWith("MD"))
				{
					if (!Directory.Exists(path))
					{
						Directory.CreateDirectory(path);
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// This procedure will execute a COPY or RENAME command.
		/// </summary>
		private void ExecuteCopyOrRename(string instruct)
		{
			string instruction = instruct;

			// Tokens come from single spaces, so a source or destination path containing a space
			// is cut short, and a line with fewer than three tokens throws here and ends
			// ProcessInstructions.
			string[] args = instruction.Split(' ');

			string source = args[1];
			string destination = args[2];

			string command = args[0].ToUpper();

			switch (command)
			{
				case "COPY":
					// Only '*' switches to the pattern copy; a '?' without '*' is taken as a
					// literal file name.
					if (instruction.Contains("*"))
					{
						CopyWildcard(source, destination);
						return;
					}

					if (File.Exists(source))
					{
						// The source's attributes are read first and put back on the copy, and a
						// read-only destination is reset to Normal before it is overwritten.
						FileAttributes attr = File.GetAttributes(source);
						if (File.Exists(destination))
						{
							File.SetAttributes(destination, FileAttributes.Normal);
						}
						File.Copy(source, destination, true);
						File.SetAttributes(destination, attr);
					}

					break;
				case "RENAME":

					if (File.Exists(source))
					{
						FileAttributes attr = File.GetAttributes(source);
						// The source is cleared to Normal before the move, and an existing
						// destination is removed first because File.Move will not overwrite.
						File.SetAttributes(source, FileAttributes.Normal);
						if (File.Exists(destination))
						{
							SOD.Common.FileSystemHelper.RemoveFile(destination);
						}
						File.Move(source, destination);
						File.SetAttributes(destination, attr);
					}
					break;
			}
		}

		/// <summary>
		/// This procedure will change the attribute of a file.
		/// </summary>
		private void ExecuteAttribute(string instruct)
		{
			string[] args = instruct.Split(' ');

			string command = args[0];
			string path = instruct.Remove(0, args[0].Length).Trim();
			int upper = args.GetUpperBound(0);

			// The second token is the target; tokens from the third onward are flags, so "ATTR
			// E:\a.txt +R +H" leaves the file ReadOnly and Hidden.
			string fullName = args[1];

			if (command.ToUpper().StartsWith("ATTR"))
			{
				if (File.Exists(fullName) || Directory.Exists(fullName))
				{
					// With no flag tokens the attributes stay as they are; with flags they are
					// first reset, so any attribute not named by "+R" or "+H" is dropped.
					if (upper > 1)
					{
						File.SetAttributes(fullName, FileAttributes.Normal);
						FileAttributes attributes = 0;
						for (int i = 2; i < upper + 1; i++)
						{
							switch (args[i].ToUpper())
							{
								case "+R":
									attributes |= FileAttributes.ReadOnly;
									break;
								case "+H":
									attributes |= FileAttributes.Hidden;
									break;
							}
						}
						File.SetAttributes(fullName, attributes);
					}
				}
			}
		}

		/// <summary>
		/// This procedure handles the processing of the DEL command.
		/// </summary>
		private void DeleteWildcard(string fileWildCard)
		{
			try
			{
				// "E:\temp\*.log" splits into folder "E:\temp" and pattern "*.log", and only that
				// folder is searched, not its subfolders.
				string dir = Path.GetDirectoryName(fileWildCard);
				string file = fileWildCard.Remove(0, dir.Length + 1);

				DirectoryInfo di = new DirectoryInfo(dir);
				foreach (var fi in di.GetFiles(file))
				{
					if (File.Exists(fi.FullName))
					{
						SOD.Common.FileSystemHelper.RemoveFile(fi.FullName);
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// This procedure will execute the COPY command.
		/// </summary>
		private void CopyWildcard(string sourceWildcard, string destination)
		{
			try
			{
				string sourceFolder = Path.GetDirectoryName(sourceWildcard);
				string sourceFile = sourceWildcard.Remove(0, sourceFolder.Length + 1);

				DirectoryInfo di = new DirectoryInfo(sourceFolder);
				// Every file in the source folder is listed and tested against the pattern
				// case-insensitively; the destination is taken as a folder, so "COPY E:\src\*.dll
				// E:\bin" writes "E:\bin\name.dll" for each match.
				FileInfo[] sourceFiles = di.GetFiles();
				SOD.Common.Wildcard wc = new SOD.Common.Wildcard(sourceFile, System.Text.RegularExpressions.RegexOptions.IgnoreCase);

				foreach (FileInfo fileInfo in sourceFiles)
				{
					if (wc.IsMatch(fileInfo.Name))
					{
						string full = Path.Combine(destination, fileInfo.Name);
						if (File.Exists(full))
						{
							File.SetAttributes(full, FileAttributes.Normal);
						}

						if (File.Exists(fileInfo.FullName))
						{
							File.Copy(fileInfo.FullName, full, true);
						}
					}
				}
			}
			catch
			{
			}
		}

		private IEnumerable<FileInfo> RecursivelyGetFiles(DirectoryInfo dirInfo, string searchPattern)
		{
			foreach (DirectoryInfo subDir in dirInfo.GetDirectories())
			{
				foreach (FileInfo file in RecursivelyGetFiles(subDir, searchPattern))
				{
					yield return file;
				}
			}

			foreach (FileInfo file in dirInfo.GetFiles(searchPattern))
			{
				yield return file;
			}
			Directory.Delete(dirInfo.FullName);
		}
	}
}
