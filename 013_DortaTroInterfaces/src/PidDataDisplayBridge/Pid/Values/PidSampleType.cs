/*
 * Kinds of PID samples: the four value interfaces' kinds plus Unavailable and Missing.
 */
namespace DortaTro.Interfaces.PidDataDisplayBridge.Pid.Values
{
    public enum PidSampleType
    {
        Unavailable,
        Numeric,
        Hybrid,
        String,
        Enumerated,
        Missing
    }
}
