/*
 * Contract for the main trace plot. A host wires in command interfaces and settings, assigns
 * waveforms and RPM data, and toggles grid, ticks, sweep labels and overlays. PlotSize, LeftMargin
 * and SweepLabelHeight are read-only geometry that other panels can read to line up with the plot.
 */
using System.Drawing;
using System.Windows.Forms;

using Dortatro.Scope.Business.Interfaces;
using Dortatro.Scope.Common.Library;
using Dortatro.Scope.Presentation.Interfaces;
using DortaTro.Interfaces.PeripheralManager;

namespace Dortatro.Scope.Presentation.Graph
{
    public interface IGraphControlInterface
    {
        IScopeBusinessSettingsCommands SettingsCommands { set; }
        IScopePresentationPlaybackCommands PlaybackCommands { set; }
        IScopePresentationCommands PresentationCommands { set; }
        ScopeSettings ScopeSettings { set; }
        /// <summary>
        /// Takes a single TraceId rather than a list.
        /// </summary>
        TraceId DisplayOnlyTraceId { set; }
        bool Ticks { get; set; }
        int NumberOfVerticalDivisions { set; }
        int NumberOfHorizontalDivisions { set; }
        bool Grid { get; set; }
        /// <summary>
        /// Unlike the other controls' Waveforms, this one can also be read back.
        /// </summary>
        WaveformList Waveforms { get; set; }
        Control Control { get; }
        Size PlotSize { get; }
        int LeftMargin { get; }
        ColorSettings ColorSettings { set; }
        bool DisplaySweepLabels { get; set; }
        int SweepLabelHeight { get; }
        TraceZOrder TraceZOrder { set; }
        CursorZOrder CursorZOrder { set; }
        RpmValueList RpmDataUpdate { set; }
        bool RpmVisible { get; set; }
        bool DigitalISVisible { set; } 

        void IsViewerRestricted(ScopeInstanceType instanceType, bool isViewerRestricted);

        /// <summary>
        /// Same (bool, int) shape as IScopePresentationCommands.ZoomLinePosition, and
        /// CursorLinePosition adds the same CursorId, so calls can pass straight through.
        /// </summary>
        void ZoomLinePosition(bool drag, int position);

        void CursorLinePosition(bool drag, CursorId id, int position);
        
        void IsHardwareFound(bool isHardwraeFound);
        
        void IsDownloadNeeded(bool isDownloadNeeded);

        void PeripheralCommState(PeripheralCommunicationState peripheralCommState);
    }
}
