using System;
using System.IO;
using System.Text;

namespace IniFiles
{
	/// <summary>
	/// Reads an INI licence file line by line and reports what it finds through events: each
	/// "[section]" header, each "key=value" entry, or a missing file. Blank lines and comment
	/// lines (';' or '#') are skipped.
	/// </summary>
	internal class IniParser
	{
		internal event EventHandler OnLicenseFileMissing;
		internal event EventHandler<IniEntryArgs> OnNewIniSectionArrived;
		internal event EventHandler<IniEntryArgs> OnNewIniEntryArrived;

		/// <summary>
		/// True when the last parsed input started with a UTF-8 byte order mark.
		/// </summary>
		internal bool IsUTF8Encoded { get; private set; }

		/// <summary>
		/// Parses the INI file at the given path.
		/// </summary>
		internal void Parse(string fileName)
		{
			if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
			{
				OnLicenseFileMissing?.Invoke(this, EventArgs.Empty);
				return;
			}

			using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
			{
				Parse(stream);
			}
		}

		/// <summary>
		/// Parses INI text from a stream.
		/// </summary>
		internal void Parse(Stream stream)
		{
			if (stream == null || stream.Length == 0)
			{
				OnLicenseFileMissing?.Invoke(this, EventArgs.Empty);
				return;
			}

			byte[] preamble = Encoding.UTF8.GetPreamble();
			byte[] start = new byte[preamble.Length];
			int read = stream.Read(start, 0, start.Length);
			IsUTF8Encoded = read == preamble.Length && start[0] == preamble[0] && start[1] == preamble[1] && start[2] == preamble[2];
			stream.Position = 0;

			StreamReader reader = new StreamReader(stream, IsUTF8Encoded ? Encoding.UTF8 : Encoding.Default, IsUTF8Encoded);
			string line;
			while ((line = reader.ReadLine()) != null)
			{
				string text = line.Trim();
				if (text.Length == 0 || text.StartsWith(";") || text.StartsWith("#"))
					continue;

				if (text.StartsWith("[") && text.EndsWith("]"))
				{
					OnNewIniSectionArrived?.Invoke(this, new IniEntryArgs(text.Substring(1, text.Length - 2).Trim()));
				}
				else if (text.Contains("="))
				{
					OnNewIniEntryArrived?.Invoke(this, new IniEntryArgs(text));
				}
			}
		}
	}
}
