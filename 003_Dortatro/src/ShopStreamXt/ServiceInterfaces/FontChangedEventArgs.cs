/*
 * Immutable event data pairing the previous and new ShellFontSize with the Font now in effect, all
 * fixed at construction.
 */
using System;
using System.Drawing;

namespace ShopStreamXt.ServiceInterfaces
{
    public class FontChangedEventArgs : EventArgs
    {
        private readonly ShellFontSize _oldSize;
        private readonly ShellFontSize _newSize;
        private readonly Font _newFont;

        /// <summary>
        /// Arguments are stored as given, with no check of the sizes or the font.
        /// </summary>
        public FontChangedEventArgs(ShellFontSize oldSize, ShellFontSize newSize, Font newFont)
        {
            _oldSize = oldSize;
            _newSize = newSize;
            _newFont = newFont;
        }

        public ShellFontSize OldSize
        {
            get { return _oldSize; }
        }

        public ShellFontSize NewSize
        {
            get { return _newSize; }
        }

        /// <summary>
        /// Returns only the new font; the old font is not kept.
        /// </summary>
        public Font Font
        {
            get { return _newFont; }
        }
    }
}
