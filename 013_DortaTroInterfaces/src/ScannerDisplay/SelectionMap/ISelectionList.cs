using System.Collections.Generic;

namespace DortaTro.Interfaces.ScannerDisplay.SelectionMap
{
	/// <summary>
	/// Interface making the SelectionList (mostly) read-only to the outside world
	/// </summary>
	public interface ISelectionList
	{
		/// <summary>
		/// A list type that can be set, the only part of the list that is not read-only.
		/// </summary>
		string Type { get; set; }

		/// <summary>
		/// The list object is exposed, so callers can change its contents.
		/// </summary>
		List<ISelectionNode> ChildNodes { get; }
	}
}
