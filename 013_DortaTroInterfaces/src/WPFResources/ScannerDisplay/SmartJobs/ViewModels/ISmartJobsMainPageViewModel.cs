using DortaTro.Interfaces.Infrastructure;
using DortaTro.Interfaces.WPFResources.ScannerDisplay.CppGraph.ViewModels;
using System.Windows.Input;
using DortaTro.Interfaces.WPFResources.ScannerDisplay.Menus.ViewModels;

namespace DortaTro.Interfaces.WPFResources.ScannerDisplay.SmartJobs.ViewModels
{
    /// <summary>
    /// Main smart job page with bulletin, driver assistance and functional test sections for the
    /// job in SelectedSmartJob.
    /// </summary>
    public interface ISmartJobsMainPageViewModel : IScrollToTop
    {
        ISmartJobsLoadStatusViewModel SmartJobsBulletinsButtonViewModel { get; }

        ISmartJobsLoadStatusViewModel SmartJobsAdasViewModel { get; }

        ISmartJobsLoadStatusViewModel SmartJobsFunctionalTestsButtonViewModel { get; }

        string SelectedSmartJob { get; }

        ICppGraphViewModel CppGraphViewModel { get; }

        IScannerMenuViewModel FunctionalTestsInterimMenuViewModel { get; }

        /// <summary>
        /// True while the interim menu overlays the page, before a functional test is chosen.
        /// </summary>
        bool IsFunctionalTestsInterimMenuOverlayVisible { get; }

        ISmartJobsFunctionalTestsViewModel FunctionalTestsViewModel { get; }

        bool IsFunctionalTestsSectionVisible { get; }

        /// <summary>
        /// Controls whether the Functional Tests Button is shown in the Smart Job Sections.
        /// </summary>
        bool IsFunctionalTestsCommandVisible { get; }

        /// <summary>
        /// Controls whether the Advanced Driver Assistance Systems button is shown in
        /// the Smart Job sections.
        /// </summary>
        bool IsAdvancedDriverAssistanceSystemsCommandVisible { get; }

        /// <summary>
        /// The command that asks the underlying view model to switch to the
        /// Functional Tests interim page and pull Functional Test names for
        /// the currently selected smart job.
        /// </summary>
        ICommand FunctionalTestsCommand { get; }
    }
}
