/*
 * Measures text against a maximum width, returning a WPF Size.
 */
using System.Windows;

namespace DortaTro.Interfaces.Utilities.TextMeasurement
{
	public interface ITextMeasurement
	{
		Size Measure(double maxTextWidth);
	}
}
