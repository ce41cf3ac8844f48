using System;
using DortaTro.Interfaces.ScannerBridge.VCSEngineConnection;

namespace DortaTro.Interfaces.ScannerBridge.DataDisplay
{
    /// <summary>
    /// Provides access to the VCSEngine scanner callbacks
    /// </summary>
    /// <remarks>This interface references the members of the VCSMainEventStructure but abstracts the VCSEngine</remarks>
    public interface IVCSBridge : IDisposable
    {
        /// <summary>
        /// Controller for the live data display, reached through this bridge.
        /// </summary>
        IVcsDataDisplayEngineController VCSDataDisplayEngineController { get; }

        /// <summary>
        /// Passed by ref so the handlers are written into the caller's structure.
        /// </summary>
        void SetupEventSinkHandlers(ref VCSMainEventStructure eventStructure);
    }
}
