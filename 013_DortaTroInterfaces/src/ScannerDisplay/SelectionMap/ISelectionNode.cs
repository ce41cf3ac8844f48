namespace DortaTro.Interfaces.ScannerDisplay.SelectionMap
{
	/// <summary>
	/// Interface to SelectionNode (makes read-only to outside world)
	/// </summary>
	public interface ISelectionNode
	{
		/// <summary>
		/// Data file name for this node, DataFileFullPath gives the full path.
		/// </summary>
		string DataFile { get; }

		/// <summary>
		/// Hash key paired with the data file.
		/// </summary>
		string DataFileHashKey { get; }

		string DataFileFullPath { get; }

		ISelectionList SelectionList { get; }

		string NodeName { get; }

		/// <summary>
		/// Status of the node as it appears in the map.
		/// </summary>
		string Status { get; }

		/// <summary>
		/// VIN mask of the node.
		/// </summary>
		string VinMask { get; }

		/// <summary>
		/// Get accessor for the AutoNav data
		/// </summary>
		ISelectionMapAutoNavElementCollection AutoNavData { get; }

		/// <summary>
		/// Get accessor for SystemGroupTag
		/// </summary>
		string SystemGroupTag { get; }
	}
}
