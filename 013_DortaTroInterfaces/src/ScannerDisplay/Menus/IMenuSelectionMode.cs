namespace DortaTro.Interfaces.ScannerDisplay.Menus
{
	/// <summary>
	/// Some views need to know if the system is in system selection mode or not
	/// </summary>
	public interface IMenuSelectionMode
	{
		/// <summary>
		/// True while the system is in system selection mode.
		/// </summary>
		bool InSystemSelectionMode { get; }
	}
}
