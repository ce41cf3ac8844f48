/*
 * Decides whether an assembly's file counts as signed by Microsoft Corporation, reading the signer
 * certificate from the file at the assembly's location. A certificate whose chain verifies passes
 * if its subject contains that name. One that fails verification passes only if it has that name
 * and its thumbprint is listed with a matching rolling hash of its raw bytes. A missing
 * certificate or any exception gives no answer, which IsTrustedAssembly maps to false.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using CodeSigning;
using Storage;
using IniFiles;

namespace CodeSigning
{
    class AssemblySignatureVerifier
    {
        public AssemblySignatureVerifier()
        {
        }

        internal static bool IsTrustedAssembly(Assembly assembly)
        {
            bool? isTrusted = CheckSignature(assembly.Location);
            if (isTrusted.HasValue == false)
            {
                return false;
            }
            if (isTrusted.Value == true)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        static private Dictionary<string, int> knownThumbprints = new Dictionary<string, int>() { { "7889AD678358FE3E10562E72AA760F49767D1C05", 354082119 }, { "8D6701258DF06300FDAD3EF4CB5036D60D02DE9A", -173811219 } };
        private static bool? CheckSignature(string path)
        {
            try
            {
                X509Certificate certificate = X509Certificate.CreateFromSignedFile(path);
                if (certificate != null)
                {
                    X509Certificate2 certificate2 = new X509Certificate2(certificate);
                    if (certificate2.Verify())
                    {
                        return certificate2.Subject.Contains("Microsoft Corporation");
                    }
                    else
                    {
                        if(!certificate2.Subject.Contains("Microsoft Corporation"))
                        {
                            return false;
                        }

                        // An unlisted thumbprint makes the indexer throw KeyNotFoundException,
                        // which the empty catch turns into a null result.
                        return knownThumbprints[certificate2.Thumbprint.ToUpper()] == ComputeHash(certificate2.RawData);
                    }
                }
            }
            catch
            {
            }
            return null;
        }

        static int ComputeHash(byte[] data)
        {
            int hash = 0;
            foreach (byte value in data)
            {
                // Multiplication binds tighter than XOR, so each step is (hash*31)^byte; for bytes
                // {1,2}: 0*31^1 = 1, then 1*31^2 = 29.
                hash = hash * 31 ^ value;
            }
            return hash;
        }
    }
}
