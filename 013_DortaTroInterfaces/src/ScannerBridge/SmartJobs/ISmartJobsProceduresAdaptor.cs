/*
 * Contract for smart job procedures. It announces the valid procedure indexes, runs a functional
 * test by system and test name, and handles a back selection.
 */
using System;
using DortaTro.Interfaces.ScannerBridge.VCSEngineConnection;

namespace DortaTro.Interfaces.ScannerBridge.SmartJobs
{
    public interface ISmartJobsProceduresAdaptor
    {
        event EventHandler<ValidSmartJobsProceduresIndexesEventArgs> SmartJobProceduresAvailable;

        void SelectBack();

        void RunFunctionalTest(string systemName, string testName);

        void SetupEventStructureHandlers(ref VCSMainEventStructure eventStructure);
    }
}
