using DortaTro.Interfaces.ScannerBridge.Menus;

namespace DortaTro.Interfaces.ScannerDisplay.SelectionMap
{
	/// <summary>
	/// Selection map xml tree. Supports loading of dtype file using SelectionMap.xml and selecting a node in the tree.
	/// Returns a settings model that is appropriate for the current level of
	/// </summary>
	public interface ISelectionMapXmlTree
	{
		/// <summary>
		/// Sets the root node. Call this before any Select, GoBack or CreateRootMenu.
		/// </summary>
		void Init(ISelectionNode rootSelectionNode);
		/// <summary>
		/// Adds the auto navigation data of the selected nodes to the filter.
		/// </summary>
		void AddAllSelectedSelectionMapAutoNavAttributes(IAutoNavigationFilter autoNavigationFilter);
		/// <summary>
		/// Goes up one level and returns the menu for that level.
		/// </summary>
		IMenu GoBack();
		/// <summary>
		/// Selects a node by id. dontSelectAgain controls whether a node that is already selected
		/// is selected again.
		/// </summary>
		IMenu Select(int selectedId, bool dontSelectAgain);
		/// <summary>
		/// Selects a node by make name.
		/// </summary>
		IMenu Select(string makeName);
		IMenu CreateRootMenu();
		/// <summary>
		/// File name of the data file for the current selection.
		/// </summary>
		string GetSelectedVATFileName();
	}
}
