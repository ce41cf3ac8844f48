/*
 * String PID value holding display text, equatable with other string values.
 */
using System;

namespace DortaTro.Interfaces.PidDataDisplayBridge.Pid.Values
{
    public interface IStringPidValue : IPidValue, IEquatable<IStringPidValue>
    {
        string DisplayValue { get; }
    }
}
