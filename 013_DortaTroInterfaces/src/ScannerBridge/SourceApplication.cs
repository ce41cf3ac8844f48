/*
 * Identifies the source application: Scanner or ScannerDataViewer.
 */
namespace DortaTro.Interfaces.ScannerBridge
{
    public enum SourceApplication
    {
        Scanner,
        ScannerDataViewer,
    }
}
