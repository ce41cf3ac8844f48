using System;
using System.IO;

namespace SubscriptionUpgrade
{
    internal class ProductLicense
    {
        /// <summary>
        /// Writes the licence into the device root, read-only and hidden. False when there is no
        /// licence or it cannot be written.
        /// </summary>
        public bool SaveLicense(byte[] license, string drive, string licenseFileName)
        {
            if (license == null || license.Length == 0 || string.IsNullOrWhiteSpace(licenseFileName))
                return false;
            try
            {
                string path = Path.Combine(drive, licenseFileName);
                if (File.Exists(path))
                {
                    File.SetAttributes(path, FileAttributes.Normal);
                    File.Delete(path);
                }
                File.WriteAllBytes(path, license);
                File.SetAttributes(path, FileAttributes.ReadOnly | FileAttributes.Hidden);
                return true;
            }
            catch (Exception ex)
            {
                ErrorLog.LogError(string.Empty, "SaveLicense: " + ex.Message);
                return false;
            }
        }
    }
}
