using System.Collections.Generic;
using DortaTro.Interfaces.Infrastructure;

namespace DortaTro.Interfaces.WPFResources.ScannerDisplay.SmartJobs.ViewModels
{
    /// <summary>
    /// Used by the Smart Jobs list to display results of SMART job lookup by category.
    /// </summary>
    public interface ISmartJobsListViewModel : IScrollToTop
    {
        /// <summary>
        /// One entry per category, each holding its own smart job names.
        /// </summary>
        IEnumerable<ISmartJobsCategoryViewModel> SmartJobsCategories { get; }
    }
}
