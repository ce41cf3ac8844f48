using System.Collections.Generic;

namespace DortaTro.Interfaces.VehicleDocument
{
	/// <summary>
	/// Provide IAttachedFileManager interface to be able to access and manage objects implementing this interface.
	/// </summary>
	public interface IAttachmentFileManager
	{
		/// <summary>
		/// Boolean that indicates whether the collection has changed since the last save.
		/// </summary>
		bool IsDirty { get; set; }

		/// <summary>
		/// The list of attachment files
		/// </summary>
		List<IAttachmentFile> AttachedFilesList { get; }

		/// <summary>
		/// The list of attachment files, but from latest to oldest
		/// </summary>
		IEnumerable<IAttachmentFile> AttachedFilesListReversed { get; }

		/// <summary>
		/// Method to attach a new attachment.
		/// </summary>
		/// <param name="attachment">The attachment file item to be added to the attachments collection.</param>
		void AddAttachment(IAttachmentFile attachment);

		/// <summary>
		/// Method to delete an attachment.
		/// </summary>
		/// <param name="attachment">The attachment file item to be removed from the attachments collection.</param>
		void DeleteAttachment(IAttachmentFile attachment);
	}
}
