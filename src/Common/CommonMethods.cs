using System;
using System.Security.Cryptography;
using System.Text;

namespace Services.Common
{
    public static class CommonMethods
    {
        /// <summary>
        /// SHA-256 of the password as lower-case hex, unsalted: the same password always gives the
        /// same hash, which updateUser relies on.
        /// </summary>
        public static string HashPassword(string password)
        {
            return Convert.ToHexStringLower(SHA256.HashData(Encoding.UTF8.GetBytes(password)));
        }
    }
}
