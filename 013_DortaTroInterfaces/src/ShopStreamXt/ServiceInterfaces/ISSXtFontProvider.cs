using System;
using System.Drawing;

namespace ShopStreamXt.ServiceInterfaces
{
	public enum ShellFontSize
	{
		/// <summary>
		/// The values are symmetric about Medium at 0, so a size can be stepped by adding or
		/// subtracting one.
		/// </summary>
		Smallest = -2,
		Small = -1,
		Medium = 0,
		Large = 1,
		Largest = 2
	}

	public interface ISSXtFontProvider
	{
		// Desired font size
		ShellFontSize FontSize { get; set; }

		// Current font
		Font Font { get; }

		// Event thrown whenever the font changes
		event EventHandler<FontChangedEventArgs> FontChanged;
	}
}
