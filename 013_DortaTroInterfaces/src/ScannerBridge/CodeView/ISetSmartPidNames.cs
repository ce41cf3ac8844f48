/*
 * Sets smart PID names from a list and returns a string, alongside a support flag.
 */
using System.Collections.Generic;

namespace DortaTro.Interfaces.ScannerBridge.CodeView
{
    public interface ISetSmartPidNames
    {
        bool IsSetSmartPidNamesSupported { get; }

        string SetSmartPidNames(IEnumerable<string> smartPidNames);
    }
}
