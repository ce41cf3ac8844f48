/*
 * Graph view laying out expandable PIDs over a number of columns, with one media bar.
 */
using System.Collections.Generic;

namespace DortaTro.Interfaces.WPFResources.ScannerDisplay.PidDataDisplay.ViewModels
{
    public interface IGraphViewViewModel
    {
        IEnumerable<IExpandablePidViewModel> Pids { get; }
        int NumberOfColumns { get; }
        IMediaBarViewModel MediaBarViewModel { get; }
    }
}
