/*
 * Adaptor form of the data display: it processes full-data PID frames and is created without
 * options.
 */
using DortaTro.Interfaces.ScannerBridge.VCSEngineConnection;

namespace DortaTro.Interfaces.PidDataDisplayBridge
{
    public interface IPidDataDisplayAdaptorInterface: IPidDataFrame<PidValueAllDataStruct>
    {
        void CreateDataDisplay();

        void DestroyDataDisplay();
    }
}
