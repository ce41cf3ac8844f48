/*
 * Checks the signature on CLI.dll beside this assembly before handing out a license provider that
 * every instance shares. The constructor runs IsCLIValid, which reads the file's signing
 * certificate in ValidateByVerify. It accepts the certificate through a pinned thumbprint-and-hash
 * pair or through chain verification, and any failure throws LicenseExeception. Dispose releases
 * the shared provider and clears it, so a later constructor creates a new one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using Dortatro.Diagnostics.Products.CLI;

namespace TALTANOR.DeviceManagement
{
    /// <summary>
    /// This class is used to encapsulate CLI.
    /// </summary>
    internal class LicenseWrapper
    {
        #region Constructor

        internal LicenseWrapper()
        {
            if (!IsCLIValid())
            {
                throw new LicenseExeception("CLI is invalid!", LicenseError.ERROR_AUTHENTICATION);
            }

            // licenseProvider is static, so the first valid construction creates it and later
            // wrappers reuse it until Dispose clears it.
            if (licenseProvider == null)
                licenseProvider = new LicenseProvider();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the license provider.
        /// </summary>
        internal LicenseProvider Provider
        {
            get
            {
                return licenseProvider;
            }
        }        

        #endregion

        #region Methods

        /// <summary>
        /// Disposes the resources used by license manager
        /// </summary>
        internal void Dispose()
        {
            if (licenseProvider != null)
                licenseProvider.Dispose();

            licenseProvider = null;
        }

        #endregion

        #region Private Methods

        private static bool IsCLIValid()
        {
            if (!File.Exists(CliPath))
                return false;

            // null means the certificate could not be read or looked up, and it is treated like a
            // failed check.
            bool? verified = ValidateByVerify(CliPath);
            if (verified == null)
                return false;

            if (verified == true)
                return true;

            return false;
        }

        private static bool? ValidateByVerify(string fileName)
        {
            Dictionary<string, int> dictionary = new Dictionary<string, int>()
            { 
                { CLISignature,     CLISignatureKey},
                { CLI2Signature,    CLI2SignatureKey}
            };

            try
            {
                X509Certificate certificate = X509Certificate.CreateFromSignedFile(fileName);
                if (certificate != null)
                {
                    X509Certificate2 certificate2 = new X509Certificate2(certificate);

                    // mitigation check - check if it is a Dortatro certificate
                    if (!certificate2.Subject.Contains("Dortatro"))
                        return false;

                    // A thumbprint missing from the table makes the indexer throw, which the catch
                    // turns into null; a listed thumbprint whose computed hash differs falls
                    // through to Verify.
                    if (dictionary[certificate2.Thumbprint.ToUpper()] == CalculateHash(certificate2.RawData))
                        return true;
                 
                    // Falls back to full X509 chain validation of the signing certificate.
                    return certificate2.Verify();
                }
            }
            catch {} // fall through
            
            return null;
        }

        /// <summary>
        /// Folds each byte in as h = (h * 31) ^ b; for bytes {1, 2} that is 0*31^1 = 1, then 1*31^2
        /// = 29, and longer inputs wrap around int in an unchecked context.
        /// </summary>
        private static int CalculateHash(byte[] data)
        {
            int h = 0;
            foreach (byte b in data)
                h = (h * 31) ^ b;

            return h;
        }
        
        #endregion

        #region Data

        /// <summary>
        /// Thumbprint and key pairs read by ValidateByVerify; each key is compared with
        /// CalculateHash of the certificate's raw bytes.
        /// </summary>
        private const string CLISignature = "C5C94FF7D0FF012D809434972090F5C384F62C8B";
        private const int CLISignatureKey = 354082119;
        private const string CLI2Signature = "97D39685ABE3C1EB37CD3BC09F2D0E5060DC7CB8";
        private const int CLI2SignatureKey = -173811219;

        /// <summary>
        /// Builds the path from the assembly's CodeBase URI, unescaping sequences such as %20 so
        /// that folders with spaces resolve.
        /// </summary>
        static string CliPath
        {
            get
            {
                // set dll path
                UriBuilder uri = new UriBuilder(Assembly.GetExecutingAssembly().CodeBase);
                return Path.Combine(Path.GetDirectoryName(Uri.UnescapeDataString(uri.Path)),
                    "CLI.dll");
            }
        }

        private static LicenseProvider licenseProvider;

        #endregion

    }
}
