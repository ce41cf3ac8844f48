/*
 * Pairs a frame number with the PIDs tied to a trigger breach at that frame.
 */
using System.Collections.Generic;

using DortaTro.Interfaces.PidDataDisplayBridge.Pid;

namespace DortaTro.Interfaces.PidDataDisplay.Model
{
    public interface ITriggerBreachedInfo
    {
        #region Public Properties

        int FrameNumber { get; }
        IEnumerable<IPidInfo> Pids { get; }

        #endregion Public Properties
    }
}
