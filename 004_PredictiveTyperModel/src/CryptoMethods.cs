using System;
using System.Security.Cryptography;
using System.Text;

namespace PredictiveTyper.Util
{
    public static class CryptoMethods
    {
        /// <summary>
        /// SHA-256 of the UTF-8 text as lowercase hex; only this hash of a password is kept.
        /// </summary>
        public static string GetSHAHash(string text)
        {
            using (SHA256 sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(text));
                StringBuilder sb = new StringBuilder();
                foreach (byte b in hash)
                {
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
        }
    }
}
