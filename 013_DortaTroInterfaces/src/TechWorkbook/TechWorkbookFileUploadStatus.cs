namespace DortaTro.Interfaces.TechWorkbook
{
	/// <summary>
	/// Indicates the upload status of the file as retrieved from the TechWorkbook.
	/// </summary>
	public enum TechWorkbookFileUploadStatus
	{
		/// <summary>
		/// Unknown
		/// </summary>
		Unknown,

		/// <summary>
		/// Queued
		/// </summary>
		Queued,

		/// <summary>
		/// Uploaded
		/// </summary>
		Uploaded
	}
}
