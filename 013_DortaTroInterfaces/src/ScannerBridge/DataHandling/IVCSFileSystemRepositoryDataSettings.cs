/*
 * Settings for file-based data storage: directory, filename date format and filename extension.
 */
namespace DortaTro.Interfaces.ScannerBridge.DataHandling
{
    public interface IVCSFileSystemRepositoryDataSettings
    {
        string DataDirectory { get; }

        string FilenameDateFormat { get; }

        string FilenameExtension { get; }
    }
}
