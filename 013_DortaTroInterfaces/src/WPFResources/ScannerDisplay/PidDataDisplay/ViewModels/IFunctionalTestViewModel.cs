/*
 * Functional test screen model: a PID list and a user input control, visibility flags for each
 * screen region and for timer placement, timer and information text, and UpdateFunctionalTest to
 * take in a new test.
 */
using DortaTro.Interfaces.ScannerBridge.FunctionalTests;

namespace DortaTro.Interfaces.WPFResources.ScannerDisplay.PidDataDisplay.ViewModels
{
    public interface IFunctionalTestViewModel
    {
        IPidDataDisplayListViewModel PidDataDisplayListViewModel { get; }
        IUserInputControlViewModel UserInputControlViewModel { get; }
        bool IsPidDataDisplayVisible { get; }
        bool IsInformationTextVisible { get; }
        bool IsUserInputControlVisible { get; }

        bool IsControlsPanelVisible { get; }
        bool IsLargeTimerControlVisible { get; }
        bool IsTopTimerControlVisible { get; }
        bool IsLargeInformationPanelVisible { get; }

        string TimerText { get; }
        string InformationText { get; }

        void UpdateFunctionalTest(IFunctionalTest functionalTest);
    }
}
