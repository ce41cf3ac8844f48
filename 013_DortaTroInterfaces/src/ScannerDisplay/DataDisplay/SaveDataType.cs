/*
 * Selects saving to a new file, a new auto-save, or overriding one.
 */
namespace DortaTro.Interfaces.ScannerDisplay.DataDisplay
{
	public enum SaveDataType
	{
		NewFileSave = 0,
		NewAutoSave = 1,
		OverrideAutoSave = 2
	}
}
