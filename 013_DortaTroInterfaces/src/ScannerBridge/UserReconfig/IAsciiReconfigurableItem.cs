/*
 * Reconfigurable item that adds a settable integer symbol grouping.
 */
namespace DortaTro.Interfaces.ScannerBridge.UserReconfig
{
    public interface IAsciiReconfigurableItem : IReconfigurableItem
    {
        int SymbolGrouping { get; set; }
    }
}
