/*
 * Distinguishes the complete list from a custom one; Complete is zero, the default.
 */
namespace DortaTro.Interfaces.ScannerDisplay.DataDisplay
{
	public enum ListType
	{
		Complete = 0,
		Custom = 1
	}
}
