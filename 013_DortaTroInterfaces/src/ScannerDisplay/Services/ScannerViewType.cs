/*
 * Every view the scanner display can switch to. Each member has an explicit number, 0 through 34
 * with no gaps, so reordering the members leaves their values unchanged.
 */
namespace DortaTro.Interfaces.ScannerDisplay.Services
{
	public enum ScannerViewType
	{
		/// <summary>
		/// Zero, so an unset ScannerViewType reads as None.
		/// </summary>
		None = 0,
		ScannerWinFormsView = 1,

		ScannerCategorizedSystemMenuView = 2,
		ScannerNoncategorizedSystemMenuView = 3,
		ScannerMenuView = 4,

		SmartJobsListPageView = 5,
		SmartJobsMainPageView = 6,
		SmartJobsFunctionalTestsView = 7,

		PowerBalanceTestView = 8,

		SmartJobsBulletinList = 9,

		WaitScreen = 10,

		ConnectToVciView = 11,
		VehicleSelectionView = 12,

		CustomPidSelectionView = 13,
		AlarmsView = 14,
		CodeScanPromptView = 15,

		PidFullScreenDisplay = 16,
		PidListView = 17,
		FunctionalTestView = 18,

		MessageView = 19,
		GraphSettingsView = 20,
		GraphSettingsIndividualAutoScaleView = 21,
		OneSearchPlusUserLoginView = 22,

		CodeViewRealFixes = 23,
		CodeViewRelatedFixes = 24,
		CodeViewPidSmartPage = 25,
		CodeViewFunctionalTestsSmartPage = 26,
		CodeViewCTMView = 27,
		FunctionalTestRecordStatusView = 28,
		GraphView = 29,
		VsrView = 30,
		DTCStatusView = 31,
		VehicleIdSelectorView = 32,
		FreezeFrame = 33,
		PropertiesView = 34
	}
}
