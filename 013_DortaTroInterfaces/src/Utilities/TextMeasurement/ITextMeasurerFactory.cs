/*
 * Creates a text measurer for a given WPF TextBlock.
 */
using System.Windows.Controls;

namespace DortaTro.Interfaces.Utilities.TextMeasurement
{
	public interface ITextMeasurerFactory
	{
		ITextMeasurer CreateMeasurer(TextBlock dynamicTextBlock);
	}
}
