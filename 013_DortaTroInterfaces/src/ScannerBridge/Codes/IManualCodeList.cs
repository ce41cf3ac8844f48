/*
 * Code list that also exposes the selected manual codes as bytes.
 */
namespace DortaTro.Interfaces.ScannerBridge.Codes
{
    public interface IManualCodeList : ICodeList
    {
        byte[] SelectedManualCodes { get; }
    }
}
