/*
 * Contract for the preset-selection screen. It raises OnChangeToScopeEvent with a flag and a
 * display string. Its BreadcrumbTrailManager is get-only, while IScopePresentation's is set-only,
 * so a host can carry it from presets to the scope.
 */
using Dortatro.Scope.Business.Interfaces;
using Dortatro.Scope.Common.Library;
using System.Windows.Forms;

namespace Dortatro.Scope.Presentation.Interfaces
{
    public delegate void ChangeToScopeEvent(bool goneToScopeControl, string displayValue);
    public delegate void ChangeToPresetsEvent();
    public interface IPresetPresentation
    {
        event ChangeToScopeEvent OnChangeToScopeEvent;

        IScopePresentationCommands ScopePresentationCommands { set; }
        Control Control { get; }
        IScopeBusinessViewer ScopeBusinessViewer { set; }
        IScopeBusinessFileCommands ScopeBusinessFileCommands { set; }
        int CommandBarContextKey { set; }

        ScopeHardwareType ScopeHardwareType { set; }

        BreadcrumbTrailManager BreadcrumbTrailManager { get; }
        /// <summary>
        /// Matches the sender and HardwareLayerChangedEventArgs signature that IScopePresentation
        /// also uses.
        /// </summary>
        void ScopeHardwareSwitcher_OnHardwareLayerChanged(object sender, HardwareLayerChangedEventArgs eventArgs);
        void StartAtBeginning();
        string WhoCalledScope { set; }
    }
}
