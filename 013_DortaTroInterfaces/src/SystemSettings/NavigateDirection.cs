namespace DortaTro.Interfaces.SystemSettings
{
	/// <summary>
	/// Contains flags for what is to be done when NavigateTo is called.
	/// </summary>
	public enum NavigateDirection
	{
		/// <summary>
		/// NavigateTo flag
		/// </summary>
		NavigateTo,

		/// <summary>
		/// NavigateAwayFrom flag
		/// </summary>
		NavigateAwayFrom,
	}
}
