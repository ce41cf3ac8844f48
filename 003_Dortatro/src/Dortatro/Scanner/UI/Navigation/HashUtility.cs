/*
 * Produces a Base64 SHA-1 digest of a byte buffer after overwriting the buffer's leading bytes
 * with a salt.
 */
using System;
using System.Security.Cryptography;

namespace DortaTro.Scanner.UI.Navigation
{
    class HashUtility
    {
        public static string GenerateHash(byte[] salt, byte[] sourceData)
        {
            sourceData = ReplaceDataAtPosition(0, salt, sourceData);
            SHA1CryptoServiceProvider sha1Provider = new SHA1CryptoServiceProvider();
            byte[] hashedData = sha1Provider.ComputeHash(sourceData);
            sha1Provider.Clear();
            return Convert.ToBase64String(hashedData);
        }

        /// <summary>
        /// Writes into the destination array itself and returns it, so that array must be at least
        /// as long as the salt plus the offset.
        /// </summary>
        private static byte[] ReplaceDataAtPosition(int offsetPosition, byte[] source, byte[] destination)
        {
            for (int index = 0; index < source.Length; index++)
            {
                destination[index + offsetPosition] = source[index];
            }
            return destination;
        }
    }
}
