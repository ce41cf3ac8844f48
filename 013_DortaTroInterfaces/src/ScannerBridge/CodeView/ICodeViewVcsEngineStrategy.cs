/*
 * Settable flag telling whether the code view engine strategy is active.
 */
namespace DortaTro.Interfaces.ScannerBridge.CodeView
{
    public interface ICodeViewVcsEngineStrategy
    {
        bool IsActive { get; set; }
    }
}
