using System;
using System.Security.Cryptography;
using System.Text;

namespace ShopStreamXt.XtUtilities
{
    /// <summary>
    /// The challenge and expected response of a licence check: the module sends a random
    /// challenge with its request and accepts the answer only if its signature is the response
    /// built from that challenge.
    /// </summary>
    public static class AuthenticationCryptoHelper
    {
        private const string Characters = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
        private const int ChallengeLength = 32;

        public static string RandomString()
        {
            byte[] randomBytes = new byte[ChallengeLength];
            using (RandomNumberGenerator generator = RandomNumberGenerator.Create())
            {
                generator.GetBytes(randomBytes);
            }
            StringBuilder challenge = new StringBuilder(ChallengeLength);
            foreach (byte randomByte in randomBytes)
            {
                challenge.Append(Characters[randomByte % Characters.Length]);
            }
            return challenge.ToString();
        }

        public static string BuildAuthenticationResponse(string challenge)
        {
            using (SHA256 sha = SHA256.Create())
            {
                return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(challenge)));
            }
        }
    }
}
