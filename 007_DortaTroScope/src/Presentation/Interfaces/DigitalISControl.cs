/*
 * Contract for the ignition digital panel. It is fed a whole IgnitionDigitalValueList at once, not
 * one DigitalValue. Clear is its only method; apart from the exposed Control, every member is a
 * setter.
 */
using Dortatro.Scope.Business.Interfaces;
using Dortatro.Scope.Common.Library;

using System.Windows.Forms;

namespace Dortatro.Scope.Presentation.Interfaces
{
    public interface IDigitalISControl
    {
        void Clear();

        IScopeBusinessSettingsCommands SettingsCommands { set; }
        IScopePresentationPlaybackCommands PlaybackCommands { set; }
        ScopeSettings ScopeSettings { set; }
        IgnitionDigitalValueList IgnitionDigitalUpdateList { set; }
        Control Control { get; }
        ColorSettings ColorSettings { set; }
        DigitalBorderIS DigitalBorder { set; }
    }

    [System.Flags]
    public enum DigitalBorderIS
    {
        /// <summary>
        /// Bit flags, so sides combine, as in DigitalBorder.
        /// </summary>
        Left = 0x01, Top = 0x02, Right = 0x04, Bottom = 0x08
    }
}
