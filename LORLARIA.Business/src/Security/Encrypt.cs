using System;
using System.Security.Cryptography;
using System.Text;

namespace LORLARIA.Security
{
    /// <summary>
    /// One-way protection of the users' passwords. The stored value is a salted PBKDF2 hash
    /// followed by one marker character; the marker is part of the salt, so a password is checked
    /// by hashing it again with the marker taken from the last character of the stored value.
    /// </summary>
    public static class Encrypt
    {
        private const string MarkerChars = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz";
        private const int Iterations = 10000;
        private const int HashBytes = 32;

        /// <summary>
        /// Hashes data for the user (id and name). An empty marker starts a new password and
        /// takes a random one; a marker from a stored value gives that value again for the same
        /// password.
        /// </summary>
        public static string cryptData(string data, string id, string userName, string marker)
        {
            if (string.IsNullOrEmpty(marker))
            {
                byte[] one = new byte[1];
                using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                {
                    rng.GetBytes(one);
                }
                marker = MarkerChars[one[0] % MarkerChars.Length].ToString();
            }
            byte[] salt = Encoding.UTF8.GetBytes((id ?? string.Empty) + "|" + (userName ?? string.Empty) + "|" + marker);
            if (salt.Length < 8) Array.Resize(ref salt, 8);
            using (Rfc2898DeriveBytes pbkdf2 = new Rfc2898DeriveBytes(Encoding.UTF8.GetBytes(data ?? string.Empty), salt, Iterations, HashAlgorithmName.SHA256))
            {
                return Convert.ToBase64String(pbkdf2.GetBytes(HashBytes)) + marker;
            }
        }
    }
}
