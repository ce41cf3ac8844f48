/*
 * Contract that loads sample codes as a sequence of ISampleCode items.
 */
using System.Collections.Generic;

namespace DortaTro.Interfaces.ScannerBridge.Codes
{
    public interface ISampleCodesService
    {
        IEnumerable<ISampleCode> LoadSampleCodes();
    }
}
