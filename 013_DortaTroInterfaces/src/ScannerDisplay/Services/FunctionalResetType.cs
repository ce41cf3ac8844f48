/*
 * Kind of functional reset requested; NotAvailable is zero, the default value.
 */
namespace DortaTro.Interfaces.ScannerDisplay.Services
{
	public enum FunctionalResetType
	{
		NotAvailable = 0,
		OilSpecsAndResets = 1,
		TirePressureMonitorSystem = 2
	}
}
