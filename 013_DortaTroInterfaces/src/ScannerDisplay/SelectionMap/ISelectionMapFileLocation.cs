/*
 * Gives the database directory, XML file name and full XML path for a selection map.
 */
namespace DortaTro.Interfaces.ScannerDisplay.SelectionMap
{
	public interface ISelectionMapFileLocation
	{
		string DatabaseDirectory { get; }

		string XmlFileName { get; }

		string XmlFileFullPath { get; }
	}
}
