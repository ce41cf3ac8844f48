/*
 * Immutable event data for a shell font change: the previous ShellFontSize, the new one and the
 * resulting Font. All three are readonly fields set in the constructor.
 */
using System;
using System.Drawing;

namespace ShopStreamXt.ServiceInterfaces
{
	public class FontChangedEventArgs : EventArgs
	{
		private readonly ShellFontSize oldSize;
		private readonly ShellFontSize newSize;
		private readonly Font font;

		public FontChangedEventArgs(ShellFontSize oldSize, ShellFontSize newSize, Font newFont)
		{
			this.oldSize = oldSize;
			this.newSize = newSize;
			font = newFont;
		}
		public ShellFontSize OldSize
		{
			get { return oldSize; }
		}
		public ShellFontSize NewSize
		{
			get { return newSize; }
		}
		public Font Font
		{
			get { return font; }
		}
	}
}
