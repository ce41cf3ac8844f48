/*
 * PID data frame source for functional tests, typed on PidValueAllDataStruct. It creates its data
 * display with a power balance option and destroys it, and raises events carrying a string for a
 * new PID list and enhanced data for PID updates.
 */
using System;
using Prism.Events;
using DortaTro.Interfaces.PidDataDisplayBridge;
using DortaTro.Interfaces.ScannerBridge.DataDisplay;
using DortaTro.Interfaces.ScannerBridge.VCSEngineConnection;

namespace DortaTro.Interfaces.ScannerBridge.FunctionalTests
{
    public interface IFunctionalTestPidDataDisplay : IPidDataFrame<PidValueAllDataStruct>
    {
        event EventHandler<DataEventArgs<string>> NewPidListCreated;

        event EventHandler<DataEventArgs<FunctionalTestEnhancedData>> PidsUpdated;

        void CreateDataDisplay(bool powerBalance);

        void DestroyDataDisplay();
    }
}
