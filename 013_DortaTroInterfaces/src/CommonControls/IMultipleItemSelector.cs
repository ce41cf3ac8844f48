using System;
using System.Collections.Generic;

namespace DortaTro.Interfaces.CommonControls
{
    /// <summary>
    /// Interface for a multiple item selector
    /// </summary>
    public interface IMultipleItemSelector : ICommonControl, IDisposable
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
        /// Returns selection items that were added/removed by user gestures
        /// </summary>
        List<SelectionItem> SelectionItems { get; }       

    }
}
