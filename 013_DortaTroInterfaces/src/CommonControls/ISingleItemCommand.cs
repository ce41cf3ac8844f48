using System;
using System.Collections.Generic;

namespace DortaTro.Interfaces.CommonControls
{
    /// <summary>
    /// Interface for a single item command
    /// </summary>
    public interface ISingleItemCommand : ICommonControl, IDisposable
    {
        /// <summary>
        /// Raised when user makes a selection
        /// </summary>
        event EventHandler<SelectionMadeEventArgs> SelectionMade;

        /// <summary>
        /// Stes the items
        /// </summary>
        void SetItems(IEnumerable<SelectionItem> items);
    }
}
