/*
 * Carries the selection item that a user clicked to SelectionMade handlers of the selector panels.
 */
using System;
namespace DortaTro.Interfaces.CommonControls
{
    public class SelectionMadeEventArgs : EventArgs
    {
        public SelectionMadeEventArgs(SelectionItem item)
        {
            this.SelectionItem = item;
        }

        public SelectionItem SelectionItem { get; private set; }
    }
}
