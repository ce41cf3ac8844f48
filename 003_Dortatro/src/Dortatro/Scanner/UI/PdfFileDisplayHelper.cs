/*
 * Opens a help document under the application's startup folder, or reports that it could not be
 * found. ShowDocumentFile returns false for a missing file so the caller can then call
 * ShowDocumentNotFoundError.
 */
using System.Diagnostics;
using static BradaVio.ScannerApp.DataDisplay.UIBase;
using DortaTro.Scanner.Properties;
using System.IO;
using System.Windows.Forms;

namespace DortaTro.Scanner.UI
{
    static class PdfFileDisplayHelper
    {
        public static bool ShowDocumentFile(string documentFileName)
        {
            Process documentProcess = new Process();
            // Plain concatenation adds no separator, so the name must start with one, as in
            // \Help\Guide.pdf.
            documentFileName = Application.StartupPath + documentFileName;
            
            // true means only that a process was started, not that a viewer displayed the file.
            if (File.Exists(documentFileName))
            {
                //Check if its a PDF
                FileInfo file = new FileInfo(documentFileName);
                // On Windows PDFs are opened through iexplore.exe with the quoted full path, so
                // paths with spaces work; other files, and PDFs elsewhere, open with their shell
                // association.
                if (file.Extension.ToUpper() == ".PDF" && System.Environment.OSVersion.Platform == System.PlatformID.Win32NT)
                {
                    documentProcess.StartInfo.FileName = "iexplore.exe";
                    FileInfo pdfFile = new FileInfo(documentFileName);
                    documentProcess.StartInfo.Arguments = "\"" + pdfFile.FullName + "\"";
                    documentProcess.Start();
                }
                else
                {
                    documentProcess.StartInfo.FileName = documentFileName;
                    documentProcess.StartInfo.UseShellExecute = true;
                    documentProcess.StartInfo.RedirectStandardOutput = false;
                    documentProcess.StartInfo.RedirectStandardError = false;
                    documentProcess.StartInfo.CreateNoWindow = true;

                    documentProcess.Start();
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Shows an error message box with an OK button; text and caption come from resources.
        /// </summary>
        public static void ShowDocumentNotFoundError()
        {
            MessageBoxProvider.ShowMessageBox(
                Resources.UnableToFindHelpFile,
                Resources.ExternalFileError,
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);
        }
    }
}
