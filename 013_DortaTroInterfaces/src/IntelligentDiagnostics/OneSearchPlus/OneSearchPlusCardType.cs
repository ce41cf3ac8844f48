namespace DortaTro.Interfaces.IntelligentDiagnostics.OneSearchPlus
{
	/// <summary>
	/// enum to support selecting the requested card
	/// </summary>
	public enum OneSearchPlusCardType
	{
		/// <summary>
		/// Picks which card HandleOneSearchPlusCardClick opens.
		/// </summary>
		OEMTestingCard,
		WiringDiagramsCard,
		CausesAndFixesCard
	}
}
