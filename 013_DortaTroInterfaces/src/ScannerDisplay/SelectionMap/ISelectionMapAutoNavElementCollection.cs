using System.Collections.Generic;

namespace DortaTro.Interfaces.ScannerDisplay.SelectionMap
{
	/// <summary>
	/// Auto navigation entries for a selection node. Entries from other collections can be merged
	/// in.
	/// </summary>
	public interface ISelectionMapAutoNavElementCollection
	{
		IEnumerable<ISelectionMapAutoNavElement> SelectionMapAutoNavDataItems { get; }
		/// <summary>
		/// Adds the entries of other into this collection.
		/// </summary>
		void Merge(ISelectionMapAutoNavElementCollection other);

		/// <summary>
		/// Returns the index of the menu AutoNavData if menu contains trigger.  Otherwise, -1.
		/// </summary>
		int ContainsMatchingEntry(string menuTitle);

		/// <summary>
		/// Removes all entries.
		/// </summary>
		void Clear();

		/// <summary>
		/// Removes entries starting at navIndex, such as an index returned by
		/// ContainsMatchingEntry.
		/// </summary>
		void RemoveNavDataIndexFrom(int navIndex);
		/// <summary>
		/// Adds an entry for a menu name and match text, and returns it so the caller can set more
		/// fields.
		/// </summary>
		ISelectionMapAutoNavElement AddAutoNavItem(string menuName, string matchText);

		/// <summary>
		/// Finds the entry that matches a menu title and item name.
		/// </summary>
		ISelectionMapAutoNavElement GetAutoNavMatchItem(string menuTitle, string menuItemName);
	}
}
