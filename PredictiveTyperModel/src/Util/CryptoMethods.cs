using System;
using System.Security.Cryptography;

namespace PredictiveTyper.Util
{
    public static class CryptoMethods
    {
        /// <summary>
        /// A salted hash of a password, the only form of it that is kept: PBKDF2 with HMAC-SHA-256
        /// and 10000 rounds over a new random 16-byte salt, as "salt:hash" in Base64. The same
        /// password gives another hash each time; CheckSHAHash tells whether a password fits one.
        /// </summary>
        public static string GetSHAHash(string text)
        {
            byte[] salt = new byte[16];
            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
            {
                random.GetBytes(salt);
            }
            return Convert.ToBase64String(salt) + ":" + Derive(text, salt);
        }

        public static bool CheckSHAHash(string text, string hash)
        {
            string[] parts = hash.Split(':');
            return parts.Length == 2 && Derive(text, Convert.FromBase64String(parts[0])) == parts[1];
        }

        private static string Derive(string text, byte[] salt)
        {
            using (Rfc2898DeriveBytes pbkdf2 = new Rfc2898DeriveBytes(text, salt, 10000, HashAlgorithmName.SHA256))
            {
                return Convert.ToBase64String(pbkdf2.GetBytes(32));
            }
        }
    }
}
