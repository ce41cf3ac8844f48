/*
 * Numeric PID value: a raw double, decimal places, units and display text, equatable with other
 * numeric values.
 */
using BradaVio.Interfaces.ActionSelectionSMK;

using System;

namespace DortaTro.Interfaces.PidDataDisplayBridge.Pid.Values
{
    public interface INumericPidValue : IPidValue, IEquatable<INumericPidValue>
    {
        double Value { get; }

        ushort DecimalPlaces { get; }

        string DisplayValue { get; }

        UnitType Units { get; }
    }
}
