using System;
using System.IO;

namespace Dortatro.Interfaces.Persistence
{
	[Obsolete("[30Sep11]: Deprecated, no longer need. See IRepairOrder interfaces for attachment functionality.")]
	public class Attachment
	{
		private FileInfo file;
		private string displayedName;

		/// <summary>
		/// Full path to the attachment
		/// </summary>
		public FileInfo File
		{
			get { return file; }
			set { file = value; }
		}

		/// <summary>
		/// Name of the file being attached
		/// </summary>
		public string DisplayedName
		{
			get { return displayedName; }
			set { displayedName = value; }
		}

		/// <summary>
		/// The file must not be null, because file.Name is read at once to seed the displayed name.
		/// </summary>
		public Attachment(FileInfo file)
		{
			this.file = file;
			// The displayed name starts as the bare file name without its directory and can be
			// replaced afterwards.
			displayedName = file.Name;
		}
	}
}
