// Stand-in for the SciChart and LiveCharts chart libraries (not served here): the types that
// 013's chart view-model interfaces name, with no members, since nothing calls any.
namespace SciChart.Charting.Model.ChartSeries
{
    public interface IRenderableSeriesViewModel { }
    public interface IAnnotationViewModel { }
}

namespace SciChart.Charting.Visuals.Axes.LabelProviders
{
    public interface ILabelProvider { }
}

namespace SciChart.Data.Model
{
    public interface IRange { }
}

namespace LiveCharts
{
    public class SeriesCollection { }
}
