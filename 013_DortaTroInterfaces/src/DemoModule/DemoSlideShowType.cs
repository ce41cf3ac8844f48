namespace DortaTro.Interfaces.DemoModule
{
	/// <summary>
	/// DemoSlideShowType defines the implemented slide shows.
	/// The type allows identifying the related codes and the method to activate the slide show.
	/// </summary>
	public enum DemoSlideShowType
	{
		/// <summary>
		/// Indicates the slide show is not used.
		/// </summary>
		None = 0,

		/// <summary>
		/// This slide show starts with System and Code selection and additionally allows to select a topic before adding a module.
		/// </summary>
		ScannerSystemCodeSlides,

		/// <summary>
		/// This slide show starts with a the main page of CodeView
		/// </summary>
		ScannerCodeViewMainPageSlide,

		/// <summary>
		/// This slide show focusses on the PID data display card.
		/// </summary>
		ScannerCodeViewPidCardSlides,

		/// <summary>
		/// This slide show focusses on the Functional Test card.
		/// </summary>
		ScannerCodeViewFunctionalTestCardSlide,

		/// <summary>
		/// This slide show focusses on the component tests.
		/// </summary>
		ScannerCodeViewCtmCardSlide,

		/// <summary>
		/// This slide show focusses on the Repair Information in CodeView.
		/// </summary>
		ScannerCodeViewRepairInformationCardSlide,

		/// <summary>
		/// This slide show focusses on the TSB card
		/// </summary>
		ScannerCodeViewTsbCardSlide,

		/// <summary>
		/// New members go at the end so that the implicit values of the earlier ones do not shift.
		/// </summary>
		ScannerSmartJobsSlide
    }
}
