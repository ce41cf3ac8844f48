/*
 * Contract for the detail panel. A host injects commands, settings, colors and data through
 * set-only properties, then embeds the WinForms control it exposes. Enlarged is readable and
 * settable, and the two height getters let the host size the panel for either state.
 */
using System.Windows.Forms;

using Dortatro.Scope.Business.Interfaces;
using Dortatro.Scope.Common.Library;
using Dortatro.Scope.Presentation.Interfaces;

namespace Dortatro.Scope.Presentation.Graph
{
    public interface IDetailControl
    {
        IScopeBusinessSettingsCommands SettingsCommands { set; }
        IScopePresentationPlaybackCommands PlaybackCommands { set; }
        IScopePresentationCommands ScopePresentationCommands { set; }
        ScopeSettings ScopeSettings { set; }
        DigitalValue DigitalUpdate { set; }
        bool DisplayCursorData { set; }
        bool Enlarged { get; set; }
        int DefaultControlHeight { get; }
        int EnlargedControlHeight { get; }
        WaveformList Waveforms { set; }
        Control Control { get; }
        ColorSettings ColorSettings { set; }
        bool Triggered { set; }
        ShowUnits ShowTraceScaleDisplayAs { set; }
    }
}
