// Stands in for the native BundleExtractor library (ExtractorInterface), which is not in the
// repository. It hands the work on to DotNetZip: it checks the package and the device before an
// install, extracts an integrated build package (and the packages inside it) with progress, and
// reports the free space on a device. Results are codes as the callers expect: 0 is success.
using System;
using System.IO;
using Ionic.Zip;

namespace BundleExtractor
{
    /// <summary>
    /// Receives the extraction progress in percent (0..100).
    /// </summary>
    public delegate void ExtractProgressCallback(int percent);

    public static class ExtractorInterface
    {
        public const int Success = 0;
        public const int ErrorPackageNotFound = 1;
        public const int ErrorBadPackage = 2;
        public const int ErrorDeviceNotFound = 3;
        public const int ErrorExtraction = 4;

        /// <summary>
        /// Checks that the package can be read and the device root exists, and leaves an empty
        /// temp folder for the extraction. A non-zero code tells the caller to clean up itself.
        /// </summary>
        public static int PreInstallCleanup(string packagePath, string tempFolder, string driveLetter)
        {
            if (!File.Exists(packagePath))
                return ErrorPackageNotFound;
            if (!ZipFile.IsZipFile(packagePath, false))
                return ErrorBadPackage;
            if (string.IsNullOrEmpty(driveLetter) || !Directory.Exists(driveLetter))
                return ErrorDeviceNotFound;
            try
            {
                if (Directory.Exists(tempFolder))
                    Directory.Delete(tempFolder, true);
                Directory.CreateDirectory(tempFolder);
            }
            catch (Exception)
            {
                return ErrorExtraction;
            }
            return Success;
        }

        /// <summary>
        /// Extracts the package into tempFolder. Packages inside it (*.zip entries) are extracted
        /// in turn into the same folder and not kept as files.
        /// </summary>
        public static int ExtractPackagesFromZipWithProgress(string sourceZipFilePath, string tempFolder, ExtractProgressCallback progress)
        {
            if (!File.Exists(sourceZipFilePath))
                return ErrorPackageNotFound;
            if (!ZipFile.IsZipFile(sourceZipFilePath, false))
                return ErrorBadPackage;
            try
            {
                Directory.CreateDirectory(tempFolder);
                using (ZipFile zip = ZipFile.Read(sourceZipFilePath))
                {
                    int total = zip.Count;
                    int done = 0;
                    foreach (ZipEntry entry in zip)
                    {
                        if (!entry.IsDirectory && entry.FileName.EndsWith(".zip", StringComparison.OrdinalIgnoreCase))
                        {
                            using (MemoryStream inner = new MemoryStream())
                            {
                                entry.Extract(inner);
                                inner.Position = 0;
                                using (ZipFile innerZip = ZipFile.Read(inner))
                                {
                                    innerZip.ExtractAll(tempFolder, ExtractExistingFileAction.OverwriteSilently);
                                }
                            }
                        }
                        else
                        {
                            entry.Extract(tempFolder, ExtractExistingFileAction.OverwriteSilently);
                        }
                        done++;
                        if (progress != null)
                            progress(total == 0 ? 100 : done * 100 / total);
                    }
                }
            }
            catch (Exception)
            {
                return ErrorExtraction;
            }
            return Success;
        }

        /// <summary>
        /// The free bytes on the volume holding the device, or null when it cannot be read.
        /// </summary>
        public static ulong? GetAvailableDiskSpaceForInstall(string driveLetter)
        {
            try
            {
                return (ulong)new DriveInfo(driveLetter).AvailableFreeSpace;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
