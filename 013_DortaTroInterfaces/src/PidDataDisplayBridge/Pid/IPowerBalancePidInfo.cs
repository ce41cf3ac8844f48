/*
 * Power-balance flag for a PID and its most recent numeric value.
 */
using DortaTro.Interfaces.PidDataDisplayBridge.Pid.Values;

namespace DortaTro.Interfaces.PidDataDisplayBridge.Pid
{
    public interface IPowerBalancePidInfo
    {
        bool IsPowerBalancePid { get; }
        INumericPidValue GetLastNumericPidValue();
    }
}
