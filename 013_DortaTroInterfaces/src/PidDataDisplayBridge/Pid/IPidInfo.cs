/*
 * Full description of one PID. On top of its attributes and power-balance data it adds numeric
 * limits, units, graph and alarm flags, trigger settings, and frame-indexed access to values and
 * trigger breaches.
 */
using BradaVio.Interfaces.ActionSelectionSMK;
using DortaTro.Interfaces.PidDataDisplay;
using DortaTro.Interfaces.PidDataDisplayBridge.Pid.Values;
using System.Collections.Generic;

namespace DortaTro.Interfaces.PidDataDisplayBridge.Pid
{
    public interface IPidInfo : IPidAttributes, IPowerBalancePidInfo
    {
        #region Public Properties

        uint PidId { get; }
        byte ConversionType { get; }

        ushort DecimalPlaces { get; }
        double MinimumValue { get; }
        double MaximumValue { get; }

        UnitType AssumedUnits { get; }

        bool IsGraphable { get; }
        bool IsAlarmable { get; }

        bool IsAlarmSet { get; set; }
        IGraphablePidSettings GraphablePidSettings { get; }

        bool IsTriggerBreachable { get; }

        bool IsAnyValueNumeric { get; }

        #endregion Public Properties

        #region Public Methods

        string GetOptionValue(int index);

        IPidValue GetValue(int frame);

        /// <summary>
        /// Takes a frame range given by start and end frame numbers. GetTriggerBreaches uses the
        /// same pair and returns frame numbers as ints.
        /// </summary>
        IEnumerable<IPidValue> GetValues(int startFrame, int endFrame);

        IEnumerable<int> GetTriggerBreaches(int startFrame, int endFrame);

        bool AddTriggerBreach(int frame);

        IPidInfo Copy();

        #endregion Public Methods
    }
}
