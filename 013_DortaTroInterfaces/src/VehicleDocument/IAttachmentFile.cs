using System.IO;

namespace DortaTro.Interfaces.VehicleDocument
{
	/// <summary>
	/// Represents the file object of an attachment, and a displayed name.
	/// </summary>
	public interface IAttachmentFile
	{
		/// <summary>
		/// Represents the file's attributes, but more particularly, the path and filename.
		/// </summary>
		FileInfo File { get; set; }

		/// <summary>
		/// A name that can be displayed to the user (would tend to be the filename without 
		/// the extension.
		/// </summary>
		string DisplayedName { get; set; }
	}
}
