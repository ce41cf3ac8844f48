/*
 * Turns a native pointer to a custom PID list into a sequence of CustomPidStruct values.
 */
using DortaTro.Interfaces.ScannerBridge.VCSEngineConnection;
using System;
using System.Collections.Generic;

namespace DortaTro.Interfaces.PidDataDisplayBridge
{
    public interface ICustomPidsMarshallHelper
    {
        IEnumerable<CustomPidStruct> MarshallCustomPids(IntPtr customPidList);
    }
}
