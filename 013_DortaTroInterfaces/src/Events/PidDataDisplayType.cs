namespace DortaTro.Interfaces.Events
{
	/// <summary>
	/// The enum identifies the display type to display information.
	/// </summary>
	public enum PidDataDisplayType
	{
		/// <summary>
		/// The enum value indicates the display type is PidDataDisplay and the Header of the PidDataDisplay should be
		/// updated.
		/// </summary>
		PidDataDisplay = 0,

		/// <summary>
		/// The enum value indicates the display type is FunctionalTest and the Header of the PidDataDisplay should be
		/// updated.
		/// </summary>
		FunctionalTest = 1,

		/// <summary>
		/// The enum value indicates the display type is PowerBalanceTest and the Header of the PidDataDisplay should be
		/// updated.
		/// </summary>
		PowerBalanceTest = 2,

		/// <summary>
		/// The enum value indicates the display type is FreezeFrame and the Header of the PidDataDisplay should be
		/// updated.
		/// </summary>
		FreezeFrame = 3
	}
}
