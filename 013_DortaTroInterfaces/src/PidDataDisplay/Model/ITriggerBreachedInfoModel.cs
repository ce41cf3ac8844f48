/*
 * Describes a trigger breach for display: its frame, the associated PID name, and each PID model
 * paired with an Even or Odd subset tag.
 */
using System.Collections.Generic;

using DortaTro.Interfaces.PidDataDisplayBridge.Pid;

namespace DortaTro.Interfaces.PidDataDisplay.Model
{
    public interface ITriggerBreachedInfoModel
    {
        #region Public Properties

        int FrameNumber { get; }

        string AssociatedPidName { get; }

        IReadOnlyList<(IPidInfoModel PidInfoModel, PidListModelSubset Subset)> PidModels { get; }

        #endregion Public Properties
    }
}
