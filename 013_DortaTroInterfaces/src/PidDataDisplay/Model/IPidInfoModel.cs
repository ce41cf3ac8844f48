/*
 * Wraps a PID's info for display, with a settable expanded state and property change notification.
 */
using DortaTro.Interfaces.PidDataDisplayBridge.Pid;
using System.ComponentModel;

namespace DortaTro.Interfaces.PidDataDisplay.Model
{
    public interface IPidInfoModel : INotifyPropertyChanged
    {
        #region Public Properties

        IPidInfo PidInfo { get; }

        bool IsExpanded { get; set; }

        #endregion Public Properties
    }
}
