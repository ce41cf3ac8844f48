/*
 * Shows a save file dialog with the given options and returns the result as a string.
 */
namespace DortaTro.Interfaces.Wrappers
{
    public interface ISaveFileDialogWrapper
    {
        string ShowSaveFileDialog(string filter, string title, string fileName, string initialDirectory, bool restoreDirectory, string defaultExt);
    }
}
