/*
 * Supplies the WPF styles used for graph ticks, tick labels, x-axis labels and grid lines.
 */
using System.Windows;

namespace DortaTro.Interfaces.PidDataDisplay
{
    public interface IPidDataDisplayResources
    {
        Style XAxisTickLabelStyle { get; }
        Style TickLineStyle { get; }
        Style TickLabelStyle { get; }
        Style GridLineStyle { get; }
    }
}
