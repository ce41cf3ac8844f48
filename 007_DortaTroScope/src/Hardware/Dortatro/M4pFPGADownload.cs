/*
 * Static wrapper over a native library that reads the FPGA version from the scope, reads the
 * version stored in the FPGA file, and downloads that file to the scope. Both paths are relative,
 * and the native result codes are handed back unchanged. A managed helper gives the file's size.
 * Versions arrive packed into one integer and are split into major and minor.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Dortatro.Scope.Hardware.Dortatro
{
    internal class M4pFPGADownload
    {
        public const string PGADownloadDll = "Installed Providers\\DaqDisplay\\Scope.FPGADownload.dll";
        /// <summary>
        /// Relative path. File.Exists and FileInfo resolve it against the process's current
        /// directory.
        /// </summary>
        public const string FPGAFilename = "Installed Providers\\DaqDisplay\\M4pFPGA.bpf";

        /// <summary>
        /// Fixed estimate of how long a download takes, in seconds.
        /// </summary>
        public const Int32 EstimatedSecondsTimeToDownload = 30;

        [DllImport(PGADownloadDll, EntryPoint = "GetScopeFpgaVersion", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern Int32 GetScopeFpgaVersion(ref Int32 VersionNumber);

        [DllImport(PGADownloadDll, EntryPoint = "GetFpgaFileVersion", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern Int32 GetFpgaFileVersion([MarshalAs(UnmanagedType.LPWStr)] String FilePath, ref Int32 VersionNumber);

        [DllImport(PGADownloadDll, EntryPoint = "DownloadScopeFpgaFile", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern Int32 DownloadScopeFpgaFile([MarshalAs(UnmanagedType.LPWStr)] String FilePath);


        public static Int32 GetScopeFpgaVersionNumber(out Version versionNumber)
        {
            Int32 version = 0;
            Int32 result = GetScopeFpgaVersion(ref version);
            versionNumber = ConvertToVersion(version);
            return result;
        }

        public static Int32 GetFpgaFileVersionNumber(out Version versionNumber)
        {
            Int32 version = 0;
            Int32 result = GetFpgaFileVersion(FPGAFilename, ref version);
            versionNumber = ConvertToVersion(version);
            return result;
        }

        /// <summary>
        /// Returns 0 when the file is not found, so a 0 result cannot tell a missing file from an
        /// empty one.
        /// </summary>
        public static Int64 GetFpgaFileSize()
        {
            Int64 fileSize = 0;
            if (System.IO.File.Exists(FPGAFilename))
            {
                FileInfo fileInfo = new FileInfo(FPGAFilename);
                fileSize = fileInfo.Length;
            }
            return fileSize;
        }

        public static Int32 Download()
        {
            return DownloadScopeFpgaFile(FPGAFilename);
        }

        /// <summary>
        /// Major comes from bits 8 to 15 and minor from bits 0 to 7. For example, 0x0203 becomes
        /// version 2.3, and any bits above 15 are dropped.
        /// </summary>
        protected static Version ConvertToVersion(Int32 version)
        {
            int major = (version & 0xFF00) >> 8;
            int minor = version & 0xFF;
            return new Version(major, minor);
        }
    }
}
