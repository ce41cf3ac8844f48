/*
 * Selectable PIDs with a count. GetSelectedPids fills a bool array, capped by a maximum, and
 * returns an int.
 */
using DortaTro.Interfaces.ScannerBridge.DataDisplay;
using System.Collections.Generic;

namespace DortaTro.Interfaces.PidDataDisplayBridge
{
    public interface ICustomizedPidGroup
    {
        IEnumerable<SelectablePid> Pids { get; }
        int PidCount { get; }

        int GetSelectedPids(bool[] selected, int maxSelectedPids);
    }
}
