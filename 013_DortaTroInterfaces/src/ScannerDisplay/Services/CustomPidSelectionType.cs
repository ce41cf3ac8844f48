/*
 * Tells whether custom PID selection serves data display or functional-test data display.
 */
namespace DortaTro.Interfaces.ScannerDisplay.Services
{
	public enum CustomPidSelectionType
	{
		DataDisplay = 0,
		FunctionalTestDataDisplay = 1
	}
}
