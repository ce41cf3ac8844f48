/*
 * Menu filter extended with auto-navigation data, a settable force-skip flag, a Clear call and a
 * switch-to-WPF-view event.
 */
using System;
using DortaTro.Interfaces.ScannerDisplay.SelectionMap;


namespace DortaTro.Interfaces.ScannerBridge.Menus
{
    public interface IAutoNavigationFilter : IMenuFilter
    {
        event EventHandler<SwitchToWpfMenuViewEventArgs> SwitchToWpfMenuView;

        void Clear();

        ISelectionMapAutoNavElementCollection AutoNavData { get; }

        bool ForceSkipMenu { get; set; }
    }
}
