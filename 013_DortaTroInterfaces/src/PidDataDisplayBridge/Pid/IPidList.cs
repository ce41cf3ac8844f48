/*
 * Exposes PIDs as a read-only indexed list of IPidInfo.
 */
using System.Collections.Generic;

namespace DortaTro.Interfaces.PidDataDisplayBridge.Pid
{
    public interface IPidList
    {
        IReadOnlyList<IPidInfo> Pids { get; }
    }
}
