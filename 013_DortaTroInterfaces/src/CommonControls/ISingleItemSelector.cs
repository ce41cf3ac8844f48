using System;
using System.Collections.Generic;

namespace DortaTro.Interfaces.CommonControls
{
    /// <summary>
    /// Interface for a single item selector
    /// </summary>
    public interface ISingleItemSelector : ICommonControl, IDisposable
    {
        /// <summary>
        /// Raised when selection is made
        /// </summary>
        event EventHandler<SelectionMadeEventArgs> SelectionMade;

        /// <summary>
        /// Stes the items
        /// </summary>
        void SetItems(IEnumerable<SelectionItem> items);

        /// <summary>
        /// Returns the selected item or null if none
        /// </summary>
        SelectionItem SelectedItem { get; }
    }
}
