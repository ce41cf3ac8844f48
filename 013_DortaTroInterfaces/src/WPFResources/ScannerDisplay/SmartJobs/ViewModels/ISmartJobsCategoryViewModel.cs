using System.Collections.Generic;
using System.Windows.Input;

namespace DortaTro.Interfaces.WPFResources.ScannerDisplay.SmartJobs.ViewModels
{
    /// <summary>
    /// Used by the Smart Jobs list to display results of SMART job lookup by category.
    /// </summary>
    public interface ISmartJobsCategoryViewModel
    {
        /// <summary>
        /// Category heading with the names of the smart jobs listed under it.
        /// </summary>
        string Name { get; }
        IEnumerable<string> SmartJobs { get; }
        /// <summary>
        /// Settable so the owner of the list can supply the selection handler after the category is
        /// built.
        /// </summary>
        ICommand SelectSmartJobCommand { get; set; }
    }
}
