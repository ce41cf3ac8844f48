/*
 * SciChart graph view model: renderable series, a legend, an x-axis range and step sizes for both
 * axes, flags for loading, error, default-graph and graph display, plus a title and error text.
 */
using System.Collections.ObjectModel;
using SciChart.Charting.Model.ChartSeries;
using SciChart.Data.Model;

namespace DortaTro.Interfaces.WPFResources.ScannerDisplay.CppGraph.ViewModels
{
    public interface ICppGraphViewModel
    {
        ObservableCollection<IRenderableSeriesViewModel> Series { get; }
        ICppGraphLegendViewModel LegendViewModel { get; }
        IRange XAxisRange { get; }
        double XAxisStep { get; }
        double YAxisStep { get; }
        bool IsLoading { get; }
        bool ShowErrorMessage { get; }
        bool ShowDefaultGraph { get; }
        bool ShowGraph { get; }
        string ErrorMessage { get; }
        string Title { get; }
    }
}
