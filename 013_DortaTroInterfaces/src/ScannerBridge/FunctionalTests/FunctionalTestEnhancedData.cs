namespace DortaTro.Interfaces.ScannerBridge.FunctionalTests
{
    /// <summary>
    /// Enhanced data of a functional test, handed to the PID data display.
    /// </summary>
    public class FunctionalTestEnhancedData
    {
    }
}
