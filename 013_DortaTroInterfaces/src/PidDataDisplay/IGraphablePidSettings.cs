/*
 * Holds per-PID graph settings: a smart-data flag, auto-scale on/off with its bounds, and a
 * trigger. DataChanged signals changes.
 */
using System;

namespace DortaTro.Interfaces.PidDataDisplay
{
    public interface IGraphablePidSettings
    {
        #region Public Events

        event EventHandler DataChanged;

        #endregion Public Events

        #region Public Properties

        bool IsSmartDataUsed { get; }

        bool IsAutoScaleOn { get; set; }

        double AutoScaleMaxValue { get; set; }

        double AutoScaleMinValue { get; set; }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Hands back all three trigger values at once through out parameters, matching the three
        /// arguments UpdateTrigger takes.
        /// </summary>
        void GetTrigger(out bool isTriggerOn, out double triggerMinValue, out double triggerMaxValue);

        void UpdateTrigger(bool isTriggerOn, double triggerMinValue, double triggerMaxValue);

        #endregion Public Methods
    }
}
