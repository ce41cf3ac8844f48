using System;

namespace DortaTro.Interfaces.Host
{
	/// <summary>
	/// A soft-key command kept per context. Changes to it show up only after CommitChange.
	/// </summary>
	public interface ILegacyCommand
	{
		event EventHandler Executed;

		CommandType CommandType { get; set; }

		CommandPriority Priority { get; set; }

		/// <summary>
		/// Always show this command on the command bar.
		/// </summary>
		bool Permanent { get; }

		string ImageKey { get; set; }

		string CommandText { get; set; }

		bool Enabled { get; set; }

		object Tag { get; set; }

		/// <summary>
		/// This value will determine if underline will show
		/// because the user clicked a shortcut key or main menu 
		/// keyboard access and if underline feature is turn on
		/// .
		/// </summary>
		bool ShowUnderline { get; set; }
	}
}
