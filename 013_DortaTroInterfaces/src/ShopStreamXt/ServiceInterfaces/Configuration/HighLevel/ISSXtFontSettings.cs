/*
 * Persistent font settings: the selected ShellFontSize, family and style, plus one float size for
 * each of the five ShellFontSize steps from smallest to largest.
 */
using System.Drawing;
using ShopStreamXt.ServiceInterfaces.Configuration.LowLevel;

namespace ShopStreamXt.ServiceInterfaces.Configuration.HighLevel
{
	public interface ISSXtFontSettings : ISSXtPersistentSettings
	{
		ShellFontSize Size { get; set; }
		string Family { get; set; }
		float SmallestSize { get; set; }
		float SmallSize { get; set; }
		float MediumSize { get; set; }
		float LargeSize { get; set; }
		float LargestSize { get; set; }
		FontStyle Style { get; set; }
	}
}
