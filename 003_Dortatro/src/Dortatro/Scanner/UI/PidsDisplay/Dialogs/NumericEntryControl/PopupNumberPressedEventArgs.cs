/*
 * Carries the text of a key pressed on the popup number pad to its handler; the text is fixed at
 * construction.
 */
#region Usings

using System;

#endregion

namespace DortaTro.Scanner.UI.PidsDisplay.Dialogs.NumericEntryControl
{
    internal class PopupNumberPressedEventArgs : EventArgs
    {
        public string Text
        {
            get
            {
                return text;
            }
        }

        private string text;

        internal PopupNumberPressedEventArgs(string text)
        {
            this.text = text;
        }
    }
}
