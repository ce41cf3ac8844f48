/*
 * Contract for driving functional tests. It announces that a test was created, passing the new
 * IFunctionalTest, and that a test was destroyed. It takes start, stop, increment, decrement and
 * destroy requests, and reports whether power balance is enabled.
 */
using System;
using Prism.Events;
using DortaTro.Interfaces.ScannerBridge.VCSEngineConnection;

namespace DortaTro.Interfaces.ScannerBridge.FunctionalTests
{
    public interface IFunctionalTestAdaptor
    {
        event EventHandler<DataEventArgs<IFunctionalTest>> TestCreated;

        event EventHandler TestDestroyed;
 
        bool PowerBalanceEnabled { get; }

        void SetupEventStructureHandlers(ref VCSMainEventStructure eventStructure);

        void DestroyFunctionalTest();

        void StartTest();

        void StopTest();

        void IncrementValue();

        void DecrementValue();
    }
}
