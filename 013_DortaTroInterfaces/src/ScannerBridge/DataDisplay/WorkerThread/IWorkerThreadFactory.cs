/*
 * Contract for obtaining worker threads through GetNewWorkerThread.
 */
using DortaTro.Interfaces.ScannerBridge.VCSEngineConnection;

namespace DortaTro.Interfaces.ScannerBridge.DataDisplay.WorkerThread
{
    public interface IWorkerThreadFactory
    {
        IWorkerThread GetNewWorkerThread();
    }
}
