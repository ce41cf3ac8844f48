using System.Collections.ObjectModel;
namespace TALTANOR.Viewer.Interface
{
    /// <summary>
    /// Interface for the File Viewer Service. Viewer can open the files listed in 
    /// SupportedFileExtensions
    /// </summary>
    public interface IFileViewerService
    {
        /// <summary>
        /// The exposed collection is read-only; callers can check a file's extension against it but
        /// cannot add to it.
        /// </summary>
        ReadOnlyCollection<string> SupportedFileExtensions { get; }
        /// <summary>
        /// Only files whose extension appears in SupportedFileExtensions are described as openable.
        /// </summary>
        void ShowFile(string filePath);
    }
}
