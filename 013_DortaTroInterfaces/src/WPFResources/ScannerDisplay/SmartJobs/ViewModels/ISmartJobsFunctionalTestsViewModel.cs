using System.Collections.Generic;
using System.Windows.Input;

namespace DortaTro.Interfaces.WPFResources.ScannerDisplay.SmartJobs.ViewModels
{
    /// <summary>
    /// Used by the Smart Jobs page to display a list of Functional Tests, or display a message if none exist.
    /// </summary>
    public interface ISmartJobsFunctionalTestsViewModel
    {
        /// <summary>
        /// While busy, neither the message nor the test list is expected to be the content shown.
        /// </summary>
        bool IsBusy { get; }

        string Message { get; }
        /// <summary>
        /// Shown in place of the list when there are no functional tests to show.
        /// </summary>
        bool IsMessageVisible { get; }

        IEnumerable<ISmartJobsFunctionalTestNameViewModel> FunctionalTests { get; }
        bool AreFunctionalTestsVisible { get; }
        ICommand SelectFunctionalTestCommand { get; }
    }
}
