using System.Windows.Forms;
using Microsoft.Win32;

namespace BradaVio.ScannerDataViewer
{
    /// <summary>
    /// Registers this program as the one that opens a file extension. Writing to
    /// HKEY_CLASSES_ROOT needs rights an ordinary user may not have, which shows as
    /// UnauthorizedAccessException.
    /// </summary>
    static class FileTypeAssociator
    {
        const string PROGRAM_ID = "BradaVio.ScannerDataViewer";

        public static void Register(string extension)
        {
            using (RegistryKey extensionKey = Registry.ClassesRoot.CreateSubKey(extension))
            {
                extensionKey.SetValue(string.Empty, PROGRAM_ID);
            }

            using (RegistryKey commandKey = Registry.ClassesRoot.CreateSubKey(PROGRAM_ID + @"\shell\open\command"))
            {
                commandKey.SetValue(string.Empty, "\"" + Application.ExecutablePath + "\" \"%1\"");
            }
        }
    }
}
