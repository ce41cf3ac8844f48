/*
 * Contract for matrix display handling: it raises an event when matrix details arrive, hooks into
 * the event structure and exits the display.
 */
using System;
using DortaTro.Interfaces.ScannerBridge.VCSEngineConnection;

namespace DortaTro.Interfaces.ScannerBridge.MatrixDisplay
{
    public interface IMatrixDisplayAdaptor
    {
        event EventHandler<MatrixDetailsEventArgs> MatrixDisplayDataReceived;

        void SetupEventStructureHandlers(ref VCSMainEventStructure eventStructure);

        void ExitMatrixDisplay();
    }
}
