namespace BradaVio.ScannerApp.DataDisplay.Graphing
{
	/// <summary>
	/// The graph parts that have a colour of their own, as the scanner's graphs name them; each
	/// stands for one of the shared graph properties' colour names.
	/// </summary>
	public enum GraphPropertiesOptions
	{
		GraphBackground,
		Plot,
		Axes,
		GridLines,
		Cursor,
		TriggerFiredMarker,
		TriggerFiredPosition,
		TriggerHighSetting,
		TriggerLowSetting,
		BreakInData
	}
}
