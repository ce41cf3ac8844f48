/*
 * Data display that processes full-data PID frames; it is created with options and later
 * destroyed.
 */
using DortaTro.Interfaces.ScannerBridge.VCSEngineConnection;

namespace DortaTro.Interfaces.PidDataDisplayBridge
{
    public interface IPidDataDisplay : IPidDataFrame<PidValueAllDataStruct>
    {
        void CreateDataDisplay(DataDisplayOptionsStruct dataDisplayOptions);

        void DestroyDataDisplay();
    }
}
