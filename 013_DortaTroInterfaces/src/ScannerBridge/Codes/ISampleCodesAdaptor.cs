/*
 * Contract for initialising a sample codes adaptor from the initial event structure.
 */
using DortaTro.Interfaces.ScannerBridge.VCSEngineConnection;

namespace DortaTro.Interfaces.ScannerBridge.Codes
{
    public interface ISampleCodesAdaptor
    {
        void Initialise(VCSInitialEventStructure initialEventStructure);
    }
}
