using System;
using DortaTro.Interfaces.ScannerBridge.VCSEngineConnection;

namespace DortaTro.Interfaces.ScannerBridge.DataHandling
{
    /// <summary>
    /// Saves and retrieves data for the scanner.
    /// </summary>
    public interface IDataSaveRetrieveAdaptor
    {
        event EventHandler<VCSDataSaveRetrieveAdaptorEventArgs> RetrieveData;
        /// <summary>
        /// Passed by ref so the handlers are written into the caller's structure.
        /// </summary>
        void SetupEventSinkHandlers(ref VCSMainEventStructure eventStructure);

        /// <summary>
        /// Loads the selected repository data.
        /// </summary>
        void LoadData(string fileName);

        /// <summary>
        /// Cancel invokes the dataSaveRetrieveStruct.Callback(SimpleReturnCodes.SRC_Interrupt); to the scanner.
        /// </summary>
        void Cancel();
    }
}
