namespace DortaTro.Interfaces.PeripheralManager
{
	/// <summary>
	/// Defines the download option
	/// </summary>
	public enum DownloadOption
    {
		/// <summary>
		/// Whether a peripheral download is optional or required.
		/// </summary>
		Optional,
		Required
	}
}
