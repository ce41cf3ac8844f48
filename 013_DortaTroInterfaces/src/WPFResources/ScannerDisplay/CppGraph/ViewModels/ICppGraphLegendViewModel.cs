/*
 * Legend built by Setup from a list of series titles and exposed as items.
 */
using System.Collections.Generic;

namespace DortaTro.Interfaces.WPFResources.ScannerDisplay.CppGraph.ViewModels
{
    public interface ICppGraphLegendViewModel
    {
        IEnumerable<ICppGraphLegendItem> Items { get; }

        void Setup(List<string> seriesTitles);
    }
}
