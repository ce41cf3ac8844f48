/*
 * Starts a measurement for a given text string.
 */
namespace DortaTro.Interfaces.Utilities.TextMeasurement
{
	public interface ITextMeasurer
	{
		ITextMeasurement MeasureText(string text);
	}
}
