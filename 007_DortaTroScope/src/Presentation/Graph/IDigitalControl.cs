/*
 * Contract for the digital readout panel. The host injects commands, settings and colors through
 * set-only properties and pushes values through DigitalUpdate. It reports viewer, hardware,
 * download and peripheral communication state through the four void methods.
 */
using System.Windows.Forms;

using Dortatro.Scope.Business.Interfaces;
using Dortatro.Scope.Common.Library;
using Dortatro.Scope.Presentation.Interfaces;
using DortaTro.Interfaces.PeripheralManager;

namespace Dortatro.Scope.Presentation.Graph
{
    public interface IDigitalControl
    {
        void Clear();

        bool InvertColors { set; }
        IScopeBusinessSettingsCommands SettingsCommands { set; }
        IScopePresentationPlaybackCommands PlaybackCommands { set; }
        ScopeSettings ScopeSettings { set; }
        DigitalValue DigitalUpdate { set; }
        Control Control { get; }
        ColorSettings ColorSettings { set; }
        DigitalBorder DigitalBorder { set; }
        ScopeHardwareType HardwareType { set; }

        void IsViewerRestricted(ScopeInstanceType instanceType, bool isViewerRestricted);

        void IsHardwareFound(bool isHardwareFound);

        void IsDownloadNeeded(bool isDownloadNeeded);

        void PeripheralCommState(PeripheralCommunicationState peripheralCommState);
    }

    /// <summary>
    /// Each side is a separate bit, so sides combine; for example Left | Bottom is 0x09 and all
    /// four sides give 0x0F.
    /// </summary>
    [System.Flags]
    public enum DigitalBorder
    {
        Left = 0x01,
        Top = 0x02,
        Right = 0x04,
        Bottom = 0x08
    }

    /// <summary>
    /// With no explicit values these run 0, 1 and 2 in declared order.
    /// </summary>
    public enum DigitalGraphicSize
    {
        Small,
        Medium,
        Large
    }
}
