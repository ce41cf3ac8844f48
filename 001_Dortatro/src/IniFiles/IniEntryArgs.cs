using System;

namespace IniFiles
{
	/// <summary>
	/// Carries one line read by the IniParser: a section name, or a whole "key=value" entry.
	/// </summary>
	internal class IniEntryArgs : EventArgs
	{
		internal IniEntryArgs(string entryString)
		{
			EntryString = entryString;
		}

		public string EntryString { get; private set; }
	}
}
