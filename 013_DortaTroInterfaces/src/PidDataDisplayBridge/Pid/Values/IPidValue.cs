/*
 * Base PID value: its sample type and a Copy that returns another IPidValue.
 */
using System;

namespace DortaTro.Interfaces.PidDataDisplayBridge.Pid.Values
{
    public interface IPidValue
    {
        PidSampleType ValueType { get; }

        IPidValue Copy();
    }
}
