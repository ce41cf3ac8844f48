namespace DortaTro.Interfaces.ScannerDisplay.SelectionMap
{
	/// <summary>
	/// Ability to create a selection map xml tree
	/// </summary>
	public interface ISelectionMapXmlTreeFactory
	{
		ISelectionMapXmlTree CreateSelectionMapXmlTree();
	}
}
