namespace DortaTro.Interfaces.ScannerDisplay.SelectionMap
{
	/// <summary>
	/// Loads a selection map from XML
	/// </summary>
	public interface ISelectionMapXmlLoader
	{
		/// <summary>
		/// Returns the root node of the loaded map.
		/// </summary>
		ISelectionNode Load();
	}
}
