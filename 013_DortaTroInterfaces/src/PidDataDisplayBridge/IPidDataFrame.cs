/*
 * Processes a PID frame of values of a contravariant input type. It returns a processor for
 * PidValueDataStruct values, so calls can be chained.
 */
using DortaTro.Interfaces.ScannerBridge.VCSEngineConnection;
using System.Collections.Generic;

namespace DortaTro.Interfaces.PidDataDisplayBridge
{
    public interface IPidDataFrame<in TPidValueStruct>
    {
        IPidDataFrame<PidValueDataStruct> ProcessPidFrame(
            PidUpdateAllDataStruct pidsUpdateAllData,
            IEnumerable<TPidValueStruct> pidData);
    }
}
