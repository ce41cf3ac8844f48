/*
 * One legend entry: a title and the brush used to stroke it.
 */
using System.Windows.Media;

namespace DortaTro.Interfaces.WPFResources.ScannerDisplay.CppGraph.ViewModels
{
    public interface ICppGraphLegendItem
    {
        string Title { get; }
        Brush Stroke { get; }
    }
}
