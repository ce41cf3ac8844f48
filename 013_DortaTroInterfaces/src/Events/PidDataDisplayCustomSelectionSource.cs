namespace DortaTro.Interfaces.Events
{
	/// <summary>
	/// The enum identifies the application that generates a custom selection
	/// for the PidDataDisplay .
	/// </summary>
	public enum PidDataDisplayCustomSelectionSource
	{
		/// <summary>
		/// The enum value indicates the custom selection is generated in PidDataDisplay.
		/// All other modules or developers should not use this value.
		/// </summary>
		PidDataDisplay = 0,

		/// <summary>
		/// The enum value indicates the custom selection is generated in FunctionalTests.
		/// </summary>
		FunctionalTests = 1,

		/// <summary>
		/// The enum value indicates the custom selection is generated in CodeView.
		/// </summary>
		CodeView = 2
	}
}
