/*
 * Header for one PID in the data display, acting as a value render target: name and unit, expand
 * state and full-screen graph controls, a setup command behind three dots, alarm state with a
 * trigger flag, an icon flag, and a popup with its own click command.
 */
using System.Windows.Input;
using DortaTro.Interfaces.Infrastructure;

namespace DortaTro.Interfaces.WPFResources.ScannerDisplay.PidDataDisplay.ViewModels
{
    //  CAN NOT INHERIT FROM System.IEquatable IES-1566
    //  Debugging - Compare can freeze the debugger
    //  http://connect.microsoft.com/VisualStudio/feedback/details/646201/comparer-def-default-gets-stuck-in-init
    public interface IPidHeaderViewModel : IPidValueRenderTarget
    {
        string PidName { get; }

        string PidUnit { get; }
        bool IsExpanded { get; set; }
        bool CanExpandCollapse { get; }
        bool IsFullScreenGraphCommandVisible { get; }
        ICommand ToggleNormalFullScreenGraphCommand { get; }

        ICommand SelectSetupCommand { get; }
        bool AreThreeDotsVisible { get; }
        bool IsAlarmSet { get; }
        bool IsAlarmActivated { get; }
        PidTriggerFlag TriggerFlag { get; }
        bool IsIconVisible { get; }
        bool IsPopupVisible { get; set; }
        ICommand PopUpClickCommand { get; }
    }
}
