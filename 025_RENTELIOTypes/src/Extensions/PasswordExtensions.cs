using System;
using System.Security.Cryptography;
using System.Text;

namespace RENTELIO.Types.Extensions
{
    /// <summary>
    /// Password hashes for the clients' cached users: SHA-1 (Utility.Password.HashAlgorithms) of
    /// the UTF-8 bytes, as Base64. Only the hash is stored, so an offline login can check a
    /// password without keeping it.
    /// </summary>
    public static class PasswordExtensions
    {
        public static string ToPasswordHash(this string password)
        {
            if (password == null)
                return null;

            using (var sha1 = SHA1.Create())
            {
                return Convert.ToBase64String(sha1.ComputeHash(Encoding.UTF8.GetBytes(password)));
            }
        }

        /// <summary>
        /// False when there is no stored hash, so a user who never logged in on the server cannot
        /// log in offline.
        /// </summary>
        public static bool VerifyHash(this string password, string hash)
        {
            if (password == null || string.IsNullOrEmpty(hash))
                return false;

            return string.Equals(password.ToPasswordHash(), hash, StringComparison.Ordinal);
        }
    }
}
