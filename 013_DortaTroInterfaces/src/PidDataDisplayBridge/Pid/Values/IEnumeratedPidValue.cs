/*
 * Enumerated PID value with display text and an option index, equatable with other enumerated
 * values.
 */
using System;

namespace DortaTro.Interfaces.PidDataDisplayBridge.Pid.Values
{
    public interface IEnumeratedPidValue : IPidValue, IEquatable<IEnumeratedPidValue>
    {
        string DisplayValue { get; }

        int GetOptionIndex();
    }
}
