/*
 * Starts the external scope data viewer as a separate process for one file. The executable path is
 * the Program Files folder, then CommonResources.CommAppDataFolder, then the relative
 * ScopeDataViewerExePath setting. The file path is passed as the only argument, in quotes. Any
 * exception is logged and shown in an error message box rather than rethrown.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

using TALTANOR.Common;

namespace TALTANOR.Viewer.ScopeDataViewerLauncher
{
    public class ScopeViewerLauncher
    {
        /// <summary>
        /// prepares for ScopeViewer launch and attempts to open it with the specified client file
        /// </summary>
        /// <param name="fileToOpenPath">path of the file to be loaded</param>
        public void Show(string fileToOpenPath)
        {
            try
            {
                Logger.WriteLine("    +++ ScopeViewerLauncher:Show (" + fileToOpenPath + ")");

                string baseDirPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), CommonResources.CommAppDataFolder);
                Logger.WriteLine("    +++ ScopeViewerLauncher:Base Dir Path (" + baseDirPath + ")");

                string exePath = global::TALTANOR.Viewer.ScopeDataViewerLauncher.Properties.Settings.Default.ScopeDataViewerExePath;
                Logger.WriteLine("    +++ ScopeViewerLauncher:Exe Property Path (" + exePath + ")");

                // Path.Combine returns exePath unchanged when the setting holds an absolute path,
                // so the setting can point outside Program Files.
                string fullExePath = Path.Combine(baseDirPath, exePath);
                Logger.WriteLine("    +++ ScopeViewerLauncher:Full Exe Path (" + fullExePath + ")");

                // The quotes keep a path with spaces as one argument, so C:\My Data\a.LSM stays a
                // single token.
                string exeArguments = '\"' + fileToOpenPath + '\"';
                Logger.WriteLine("    +++ ScopeViewerLauncher:EXE Parameter (" + exeArguments + ")");

                Logger.WriteLine("    +++ ScopeViewerLauncher:Building ProcInfo");
                ProcessStartInfo ProcInfo = new ProcessStartInfo();
                ProcInfo.FileName = fullExePath;
                ProcInfo.Arguments = exeArguments;
                // Shell execute is off, so FileName must name the executable itself rather than a
                // document to open.
                ProcInfo.UseShellExecute = false;
                ProcInfo.CreateNoWindow = true;
                ProcInfo.ErrorDialog = true;

                Logger.WriteLine("    +++ ScopeViewerLauncher:Starting Proc");
                // The returned Process is not kept, so Show returns without waiting for the viewer
                // to exit.
                Process.Start(ProcInfo);
            }
            catch (Exception ex)
            {
                Logger.WriteLine("    +++ ERROR: ScopeViewerLauncher: " + ex.ToString());
                MessageBox.Show(ex.Message, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Logger.WriteLine("    +++ ScopeViewerLauncher:Exiting Show");
            }
        }
    }
}
