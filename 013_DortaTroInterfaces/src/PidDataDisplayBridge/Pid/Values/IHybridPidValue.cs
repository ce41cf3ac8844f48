/*
 * Hybrid PID value carrying display text, decimal places and units, equatable with other hybrid
 * values.
 */
using BradaVio.Interfaces.ActionSelectionSMK;

using System;

namespace DortaTro.Interfaces.PidDataDisplayBridge.Pid.Values
{
    public interface IHybridPidValue : IPidValue, IEquatable<IHybridPidValue>
    {
        ushort DecimalPlaces { get; }

        string DisplayValue { get; }

        UnitType Units { get; }
    }
}
