namespace DortaTro.Interfaces.SureTrack
{
	/// <summary>
	/// SureTrackContentType enumeration.  
	/// </summary>
	public enum SureTrackContentType
	{
		/// <summary>
		/// NotSpecified.
		/// </summary>
		NotSpecified = 0,

		/// <summary>
		/// WaitingIndicator.
		/// </summary>
		WaitingIndicator = 1,

		/// <summary>
		/// SpecifiedArticle.
		/// </summary>
		SpecifiedArticle = 2,

		/// <summary>
		/// Other content type.
		/// </summary>
		Other = 3
	}

	/// <summary>
	/// SureTrackArticleType enumeration.  Controls how clicking a TIP or FIX Button Behaves.
	/// </summary>
	public enum SureTrackArticleType
	{
		/// <summary>
		/// NotSpecified.
		/// </summary>
		NotSpecified = 0,

		/// <summary>
		/// Press TIP Button.
		/// </summary>
		Tip,

		/// <summary>
		/// Press FIX Button.
		/// </summary>
		Fix,
	}
}
