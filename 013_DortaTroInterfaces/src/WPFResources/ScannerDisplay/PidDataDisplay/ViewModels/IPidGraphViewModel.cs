/*
 * SciChart view model for one PID's graph: series and annotations, x and y axis ranges, a y-axis
 * label provider, flags for labels, grid and min/max display, and min and max as text. SetPid
 * binds the graph to a PID, UpdateGraphYAxisMinMax refreshes the y-axis limits, and Reset is also
 * offered.
 */
using System.Collections.ObjectModel;
using SciChart.Charting.Model.ChartSeries;
using SciChart.Charting.Visuals.Axes.LabelProviders;
using SciChart.Data.Model;
using DortaTro.Interfaces.PidDataDisplayBridge.Pid;

namespace DortaTro.Interfaces.WPFResources.ScannerDisplay.PidDataDisplay.ViewModels
{
    public interface IPidGraphViewModel
    {
        ObservableCollection<IRenderableSeriesViewModel> Series { get; }
        ObservableCollection<IAnnotationViewModel> Annotations { get; }
        string MinValue { get; }
        string MaxValue { get; }
        bool IsMinMaxVisible { get; }

        bool IsXAxisVisible { get; }

        IRange XAxisRange { get; }
        IRange YAxisRange { get; }
        ILabelProvider YAxisLabelProvider { get; }
        bool DisplayYAxisLabels { get; }
        bool DisplayXAxisLabels { get; }

        bool ShowGrid { get; }

        void SetPid(IPidInfo pid);

        void UpdateGraphYAxisMinMax();
        void Reset();
    }
}
