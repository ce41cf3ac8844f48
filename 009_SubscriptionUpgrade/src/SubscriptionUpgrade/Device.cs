/*
 * Writes an update package onto a removable device addressed by a drive path, and reports percent
 * progress and failures through two events. Each ProgramDevice overload follows the same steps. It
 * subscribes to the static progress events of ZipLibrary and FileSystemHelper, unpacks the package
 * into a local temp folder, clears or prepares the device, and copies the temp tree onto the
 * drive. In finally it unsubscribes, deletes the temp folder and reports 100. Each handler
 * rescales a library's own percentage into the slice of the overall bar that its stage owns.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using System.Linq;
using BundleExtractor;
using SOD.Common.EventEntities;
using SOD.Common;

namespace SubscriptionUpgrade
{
    /// <summary>
    /// An instance holds only the drive path, and every operation reads and writes under it; its
    /// handlers sit on static library events only while a ProgramDevice call runs.
    /// </summary>
    internal class Device : IProgrammingProgressChanged, IProgrammingFailure, IDisposable
    {
        #region Constructors

        /// <summary>
        /// m_DriveLetter is assigned before DriveInfo is built, so it stays set even when DriveInfo
        /// rejects the string and the exception is swallowed.
        /// </summary>
        public Device(string DeviceLetter)
        {
            try
            {
                m_DriveLetter = DeviceLetter;
                m_dinfo = new DriveInfo(DeviceLetter);
            }
            catch
            {
            }
        }

        #endregion

        #region Public Events

        /// <summary>
        /// Raised with a percent and a status text; ProgramDevice and its helpers invoke it without
        /// a null check, so a handler must be attached before programming starts.
        /// </summary>
        public event ProgrammingCallbackDelegate ProgrammingProgressChanged;
        /// <summary>
        /// OnZipProcessFileFailure invokes this without a null check, while PreInstallCleanup uses
        /// a null-conditional call.
        /// </summary>
        public event ProgrammingFailureDelegate ProgrammingFailed;

        #endregion

        #region Private Fields

        /// <summary>
        /// Prefix placed before the entry name in copy-progress messages.
        /// </summary>
        private readonly string progressFileText = Properties.Resources.SendingFile;
        private readonly string extractProgressText = Properties.Resources.ExtractingUpdate;

        private DriveInfo m_dinfo;
        private string m_DriveLetter;
        private bool disposed;

        #endregion

        #region Public Methods

        /// <summary>
        /// Full-erase path: it returns true only when every step succeeds, and otherwise raises
        /// ProgrammingFailed and throws a new Exception carrying the original message. Progress
        /// runs 0–25 for unpacking, 26–50 for deleting device files, 51–99 for copying and 100 at
        /// the end.
        /// </summary>
        public bool ProgramDevice(string packagePath)
        {
            DirectoryInfo deviceDir = new DirectoryInfo(this.m_DriveLetter);
            string destinationPath = this.m_DriveLetter;
            // Fixed folder under the user's local application data, shared by every call of this
            // overload.
            string tempPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "OUS_Temp");

            try
            {
                // The handlers go on static events, so they must be removed in finally, or this
                // instance would keep receiving progress from later archive or copy work.
                ZipLibrary.ArchiveProgressChanged += this.ZipLibrary_ArchiveProgressChanged;
                FileSystemHelper.CopyProgressChanged += this.FileSystemHelper_CopyProgressChanged;

                // reset options on temp folder
                FileSystemHelper.DirectoryCreate(tempPath, true);
                FileSystemHelper.SetFileAttributes(tempPath, FileAttributes.Normal);

                // Extract the files to be sent to the device (ou aplicativo).
                ProgrammingProgressChanged(0, Properties.Resources.ExtractingUpdate);

                // Unpacked Product and Data
                try
                {
                    // The first attempt passes no third argument; any exception triggers one retry
                    // with a fixed string argument, and an exception from that retry reaches the
                    // outer catch.
                    ZipLibrary.ExtractArchive(packagePath, tempPath);
                }
                catch
                {
                    ZipLibrary.ExtractArchive(packagePath, tempPath, "314159");
                }

                // Remove files in Device.
                ProgrammingProgressChanged(25, Properties.Resources.PreparingDeviceToReceiveUpdate);
                // Deletes files on the drive except paths containing SYSTEM.BIN and anything under
                // the top-level USER and USERDATA folders, mapping its progress onto 26–50.
                DeleteFilesRecursive(deviceDir, 26, 50);

                // Copy content o Temp folder to Device folder
                ProgrammingProgressChanged(51, Properties.Resources.SendingUpdateToDevice);

                // Copies the extracted tree onto the drive root, replacing existing files.
                FileSystemHelper.DirectoryCopy(tempPath, destinationPath, true, OverwriteMethod.ReplaceAll, true);
            }
            catch (Exception exc)
            {
                this.OnZipProcessFileFailure();
                // Only the message is kept; the original exception and its stack trace are not
                // attached.
                throw new Exception(string.Format("Error while programming: {0}", exc.Message));
            }
            finally
            {
                // Cleanup Temp folder
                FileSystemHelper.CopyProgressChanged -= this.FileSystemHelper_CopyProgressChanged;
                ZipLibrary.ArchiveProgressChanged -= this.ZipLibrary_ArchiveProgressChanged;
                FileSystemHelper.RemoveDirectory(tempPath);
                // Runs after a failure too, so listeners see 100 after ProgrammingFailed.
                ProgrammingProgressChanged(100, Properties.Resources.SendUpdateComplete);
            }
            return true;
        }

        /// <summary>
        /// Variant with a caller-supplied temp folder. Instead of erasing the device, it runs the
        /// extractor's pre-install cleanup, extracts with retries, then copies. Progress runs 2–5
        /// for cleanup, 5–25 for extraction and 41–99 for copying.
        /// </summary>
        public bool ProgramDevice(string packagePath, string tempFolder)
        {
            try
            {
                ZipLibrary.ArchiveProgressChanged += this.ZipLibrary_IntegratedBuildProgressChanged ;
                FileSystemHelper.CopyProgressChanged += this.FileSystemHelper_IntegratedBuildCopyProgressChanged ;

                // Extract the files to be sent to the device (ou aplicativo).
                ProgrammingProgressChanged(0, Properties.Resources.ExtractingUpdate);

                // Order matters: PreInstallCleanup ends by deleting tempFolder, and
                // ExtractPackageToTemp recreates it, so extraction starts from an emptied folder.
                // PreInstallCleanup reports its own errors through ProgrammingFailed instead of
                // throwing, so extraction still follows.
                PreInstallCleanup(packagePath, tempFolder);
                ExtractPackageToTemp(packagePath, tempFolder);            

                //Write the files on the device
                FileSystemHelper.DirectoryCopy(tempFolder, m_DriveLetter, true, OverwriteMethod.ReplaceAll, true);
            }
            catch (Exception exc)
            {
                this.OnZipProcessFileFailure();
                throw new Exception(string.Format("Error while programming: {0}", exc.Message));
            }
            finally
            {
                ZipLibrary.ArchiveProgressChanged -= this.ZipLibrary_IntegratedBuildProgressChanged;
                FileSystemHelper.CopyProgressChanged -= this.FileSystemHelper_IntegratedBuildCopyProgressChanged;
                // The folder is deleted here even though the caller supplied it.
                FileSystemHelper.RemoveDirectory(tempFolder);   // Cleanup Temp folder
                ProgrammingProgressChanged(100, Properties.Resources.SendUpdateComplete);
            }
            return true;
        }

        /// <summary>
        /// Returns false if any file system call throws; attributes changed before the failure are
        /// kept.
        /// </summary>
        public bool PrepareDirectoriesAndDisk()
        {
            bool returnValue = true;

            try
            {
                // Explicit hide readme file
                string readme = Path.Combine(m_DriveLetter, "readme.txt");
                if (File.Exists(readme))
                {
                    File.SetAttributes(readme, FileAttributes.Normal);
                    // File.SetAttributes replaces the whole set, so readme.txt ends with exactly
                    // Hidden and ReadOnly.
                    File.SetAttributes(readme, FileAttributes.Hidden | FileAttributes.ReadOnly);
                }

                // Locate all directories (except user folders) and hide
                string[] folderList = Directory.GetDirectories(m_DriveLetter, "*", SearchOption.TopDirectoryOnly);
                for (int i = 0; i < folderList.Length; i++)
                {
                    string dn = folderList[i];
                    // The test runs on the full path in upper case, so any top-level folder whose
                    // path contains USER anywhere, such as USERDATA, is left unchanged.
                    if (!dn.ToUpper().Contains("USER"))
                    {
                        DirectoryInfo dirinfo = new DirectoryInfo(dn);
                        // Adds Hidden while keeping the folder's other attributes.
                        dirinfo.Attributes |= FileAttributes.Hidden;
                    }
                }
            }
            catch
            {
                returnValue = false;
            }
            return returnValue;
        }

        /// <summary>
        /// Calls SOD.Common.UpdateLI.Create for the drive root and for its Scanner\Software
        /// subfolder, passing false for overwrite both times.
        /// </summary>
        public void WriteUpdateliYesFile()
        {
            bool overwriteIfExist = false;
            SOD.Common.UpdateLI.Create(this.m_DriveLetter, overwriteIfExist);
            SOD.Common.UpdateLI.Create($@"{m_DriveLetter}\Scanner\Software", overwriteIfExist);
        }

        #endregion
        #region Private Methods

        /// <summary>
        /// Runs ExtractorInterface.PreInstallCleanup on the package, temp folder and drive. A
        /// nonzero result starts a manual cleanup that removes known files and folders and moves
        /// settings into a hidden appdata folder. Errors raise ProgrammingFailed and return instead
        /// of throwing, and tempFolder is deleted in finally in every case.
        /// </summary>
        private void PreInstallCleanup(string filepath, string tempFolder)
        {
            bool processingFailed = false;

            string setProgressText = Properties.Resources.PreparingDeviceToReceiveUpdate;

            try
            {
                this.ProgrammingProgressChanged(2, Properties.Resources.PreparingDeviceToReceiveUpdate);
                                
                int rtncode = ExtractorInterface.PreInstallCleanup(filepath, tempFolder, m_DriveLetter);
                // Fixed two-second pause after the extractor call before the drive is touched.
                System.Threading.Thread.Sleep(2000);
                
                // A nonzero return code selects the manual path; zero goes straight to the 4%
                // report.
                if (rtncode != 0)
                {
                    FileSystemHelper.RemoveFile(Path.Combine(m_DriveLetter, "readme.txt"));
                    FileSystemHelper.RemoveFile(Path.Combine(m_DriveLetter, "product.tem"));
                    FileSystemHelper.RemoveDirectory(Path.Combine(m_DriveLetter, "next"));
                    FileSystemHelper.RemoveDirectory(Path.Combine(m_DriveLetter, "stitch"));

                    string appDataTrgFolder = Path.Combine(m_DriveLetter, "appdata");
                    string userDataTrgFolder = Path.Combine(m_DriveLetter, "userdata");

                    FileSystemHelper.DirectoryCreate(appDataTrgFolder, false);

                    //delete existing journal files to avoid sending in the device a corrupted and very old one.
                    DirectoryInfo dirAppData = new DirectoryInfo(appDataTrgFolder);
                    FileInfo[] jFiles = dirAppData.GetFiles("journal.*");
                    foreach (FileInfo jF in jFiles)
                    {
                        jF.Delete();
                    }

                    // networks.bin and then userpref.ini move from userdata to appdata and are set
                    // hidden and read-only; the appdata folder itself is then hidden too.
                    FileSystemHelper.MoveFile(Path.Combine(userDataTrgFolder, "networks.bin"), Path.Combine(appDataTrgFolder, "networks.bin"));
                    FileSystemHelper.SetFileAttributes(Path.Combine(appDataTrgFolder, "networks.bin"), FileAttributes.Hidden | FileAttributes.ReadOnly);

                    FileSystemHelper.MoveFile(Path.Combine(userDataTrgFolder, "userpref.ini"), Path.Combine(appDataTrgFolder, "userpref.ini"));
                    FileSystemHelper.SetFileAttributes(Path.Combine(appDataTrgFolder, "userpref.ini"), FileAttributes.Hidden | FileAttributes.ReadOnly);

                    FileSystemHelper.SetDirectoryAttributes(appDataTrgFolder, FileAttributes.Hidden | FileAttributes.ReadOnly);
                }
                this.ProgrammingProgressChanged(4, Properties.Resources.PreparingDeviceToReceiveUpdate);
            }
            catch (Exception Ex)
            {
                processingFailed = true;
                this.ProgrammingFailed?.Invoke(Ex.ToString());
                // finally still runs after this return and deletes tempFolder; the flag stops it
                // from reporting 5% after a failure.
                return;
            }
            finally
            {
                FileSystemHelper.RemoveDirectory(tempFolder);

                if (!processingFailed)
                {
                    this.ProgrammingProgressChanged(5, Properties.Resources.PreparingDeviceToReceiveUpdate);
                }
            }
        }

        /// <summary>
        /// Extracts the packages with the bundle extractor and reports 5–25 progress. A zero return
        /// code that leaves any top-level folder whose name starts with 3- counts as a failed
        /// extraction and is retried. A nonzero code throws.
        /// </summary>
        public void ExtractPackageToTemp(string sourceZipFilePath, string tempFolder)
        {
            try
            {
                int retryCounter = 0;

                FileSystemHelper.DirectoryCreate(tempFolder, true);
                FileSystemHelper.SetDirectoryAttributes(tempFolder, FileAttributes.Normal);
                
                // Extract the z-entity packages from the zip.
                int rtncode = ExtractorInterface.ExtractPackagesFromZipWithProgress(sourceZipFilePath, tempFolder, this.BundleExtractor_ExtractProgressChanged);

                System.Threading.Thread.Sleep(2000);

                DirectoryInfo tempDirInfo = new DirectoryInfo(tempFolder);
                DirectoryInfo[] extractedFoldersColl = tempDirInfo.GetDirectories();
                
                //retry extraction if it failed
                while (rtncode.Equals(0) && extractedFoldersColl.Any(x => x.Name.StartsWith("3-")))
                {
                    retryCounter++;
                    if (retryCounter <= 5)
                    {
                        FileSystemHelper.DirectoryCreate(tempFolder, true);
                        FileSystemHelper.SetDirectoryAttributes(tempFolder, FileAttributes.Normal);
                        rtncode = ExtractorInterface.ExtractPackagesFromZipWithProgress(sourceZipFilePath, tempFolder, this.BundleExtractor_ExtractProgressChanged);
                        System.Threading.Thread.Sleep(2000);
                        extractedFoldersColl = tempDirInfo.GetDirectories();
                    }
                    else
                    {
                        rtncode = 1;
                    }
                }

                if (rtncode != 0)
                {
                    throw new Exception("ExtractorInterface return error code during ExtractPackagesFromZip: " + rtncode.ToString());
                }
            }
            catch (Exception)
            {
                // Rethrows unchanged, keeping the stack trace.
                throw;
            }
        }

        /// <summary>
        /// Recursively deletes all the files in the directory and its subdirectories.
        /// </summary>
        /// <param name="dirInfo">
        /// The current directory.
        /// </param>
        private void DeleteFilesRecursive(DirectoryInfo dirInfo, int startPercentage = 0, int endPercentage = 100)
        {
            if (endPercentage <= startPercentage)
                throw new ArgumentException("End Percentage must be greater than startPercentage");

            long fileCount = FileSystemHelper.DirectoryFileCount(dirInfo, true);

            // Progress is spread evenly over the files; for example 26 to 50 over 48 files gives
            // 0.5 per file.
            double progressIncrement = (double)(endPercentage - startPercentage) / fileCount;

            double currentProgress = startPercentage;
            // A single file that cannot be removed is skipped. An exception from the enumeration
            // itself, such as a directory deletion in GetFilesRecursive, ends the walk silently,
            // and endPercentage is still reported below.
            try
            {
                foreach (FileInfo f in GetFilesRecursive(dirInfo, "*.*"))
                {
                    // Once the value reaches endPercentage it stays there.
                    currentProgress = currentProgress >= endPercentage ? endPercentage : currentProgress + progressIncrement;
                    ProgrammingProgressChanged((int)currentProgress, string.Empty);
                    try
                    {
                        if (!f.FullName.ToUpper().Contains("SYSTEM.BIN"))
                            FileSystemHelper.RemoveFile(f.FullName);
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }
            ProgrammingProgressChanged(endPercentage, string.Empty);
        }
        /// <summary>
        /// Yields files depth-first, each subfolder's files before the folder's own. Because yield
        /// is lazy, the caller has handled every yielded file of a folder before Directory.Delete
        /// runs for it.
        /// </summary>
        private IEnumerable<System.IO.FileInfo> GetFilesRecursive(
System.IO.DirectoryInfo dirInfo, string searchPattern)
        {
            // Search recursively in subdirectory and return files one by one.  
            foreach (System.IO.DirectoryInfo dir in dirInfo.GetDirectories())
            {
                // Skips the drive's USER and USERDATA folders, compared by full path ignoring
                // case.
                if (dir.FullName.Equals(Path.Combine(m_DriveLetter.ToUpper(), "USER"), StringComparison.InvariantCultureIgnoreCase) || dir.FullName.Equals(Path.Combine(m_DriveLetter.ToUpper(), "USERDATA"), StringComparison.InvariantCultureIgnoreCase)) continue;
                foreach (System.IO.FileInfo f in GetFilesRecursive(dir, searchPattern))
                {
                    yield return f;
                }
            }
            // Call the GetFiles method. 
            foreach (System.IO.FileInfo f in dirInfo.GetFiles(searchPattern))
            {
                // Return resulting FileInfo objects.  
                yield return f;
            }
            // A non-recursive delete throws if the folder still holds anything, such as a kept
            // SYSTEM.BIN or a skipped user folder; that exception reaches DeleteFilesRecursive's
            // outer catch and stops the rest of the walk.
            System.IO.Directory.Delete(dirInfo.FullName);
        }

        #endregion
        #region EventHandling

        /// <summary>
        /// Raised from both ProgramDevice catch blocks before they throw.
        /// </summary>
        public void OnZipProcessFileFailure()
        {
            string message = Properties.Resources.ProgrammingFailed ;
            ProgrammingFailed(message);
        }

        void ZipLibrary_ArchiveProgressChanged(object sender, ZipLibrary.ArchiveProgressEventArgs e)
        {
            int progressDivisor = 4;
            // Maps 0–100 onto 0–25; for example 60 becomes 15. The clamp to 0–99 covers values
            // outside 0–100.
            int progressPercent = e.ProgressPercentage / progressDivisor;

            if (progressPercent < 0)
            {
                progressPercent = 0;
            }

            if (progressPercent > 99)
            {
                progressPercent = 99;
            }

            this.ProgrammingProgressChanged(progressPercent, e.CurrentEntryName);
        }

        private void ZipLibrary_IntegratedBuildProgressChanged(object sender, ZipLibrary.ArchiveProgressEventArgs e)
        {
            int progressDivisor = 5;
            // Maps onto 0–20 by integer division, so 55 becomes 11; anything above 100 is clamped
            // at 20.
            int progressPercent = e.ProgressPercentage / progressDivisor ;

            if (progressPercent < 0)
            {
                progressPercent = 0;
            }

            if (progressPercent > 20)
            {
                progressPercent = 20;
            }

            this.ProgrammingProgressChanged(progressPercent, e.CurrentEntryName);
        }

        void FileSystemHelper_CopyProgressChanged(object sender, FileSystemHelper.CopyProgressEventArgs e)
        {
            // Maps onto 51–101, so 50 becomes 76; 100 gives 101, clamped to 99, leaving 100 to
            // ProgramDevice's finally.
            int progressPercent = e.ProgressPercentage / 2 + 51;
            if (progressPercent < 0)
            {
                progressPercent = 0;
            }
            if (progressPercent > 99)
            {
                progressPercent = 99;
            }

            this.ProgrammingProgressChanged(progressPercent, this.progressFileText + e.CurrentEntryName);
        }

        private void FileSystemHelper_IntegratedBuildCopyProgressChanged(object sender, FileSystemHelper.CopyProgressEventArgs e)
        {
            // For example 50 gives 29 + 41 = 70, and 100 gives 59 + 41 = 100, clamped to 99.
            int progressPercent = ((int)(e.ProgressPercentage * 0.59) + 41);
            if (progressPercent > 99)
            {
                progressPercent = 99;
            }
            this.ProgrammingProgressChanged(progressPercent, this.progressFileText + e.CurrentEntryName);
        }

        // BundleExtractor.ExtractorInterface.ProgressCallback
        void BundleExtractor_ExtractProgressChanged(int value)
        {
            // Callback passed to ExtractPackagesFromZipWithProgress; it maps 0–100 onto 5–25, so
            // 40 becomes 13, and results above 25 are clamped.
            const int progressDivisor = 5;
            const int progressStart = 5;
            int percentageValue = (value / progressDivisor) + progressStart;

            if (percentageValue > 25)
            {
                percentageValue = 25;
            }

            this.ProgrammingProgressChanged(percentageValue, this.extractProgressText);
        }

        #endregion

        #region IDisposable

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only sets the disposed flag, so repeated calls return early.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (this.disposed)
                return;

            disposed = true;

        }
        #endregion
    }
}
