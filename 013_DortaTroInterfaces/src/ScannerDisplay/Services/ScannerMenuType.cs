/*
 * Categories a scanner menu can be classified as; Unknown is zero, the default for an unclassified
 * menu.
 */
namespace DortaTro.Interfaces.ScannerDisplay.Services
{
	public enum ScannerMenuType
	{
		Unknown = 0,
		VehicleSelectionMenu = 1,
		ModQuestion = 2,
		CategorizedSystemMenu = 3,
		NoncategorizedSystemMenu = 4,
		SubSystemMenu = 5,
		CodeViewMenu = 6,
		FunctionalTestsInterimMenu = 7
	}
}
