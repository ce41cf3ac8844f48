/*
 * Contract that only wires its handlers into the main VCS event structure.
 */
using DortaTro.Interfaces.ScannerBridge.VCSEngineConnection;

namespace DortaTro.Interfaces.ScannerBridge.FunctionalTests
{
    public interface IFunctonalTestRecordStatusAdaptor
    {
        void SetupEventSinkHandlers(ref VCSMainEventStructure eventStructure);
    }
}
