/*
 * One system information entry: its type and text.
 */
using BradaVio.Interfaces.ActionSelectionSMK;

namespace DortaTro.Interfaces.ScannerBridge.Codes
{
    public interface ICodeSystemAttribute
    {
        SystemInfoType InfoType { get; }
        string InfoText { get; }
    }
}
