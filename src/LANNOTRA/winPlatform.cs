using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace LANNOTRA
{
    public static class winPlatform
    {
        /// <summary>
        /// Turns one stored line of a password-protected project file back into its text. The line
        /// is the base64 of "Salted__", an 8-byte salt and the AES-256-CBC cipher text of the UTF-8
        /// text; key and IV are the 48 bytes PBKDF2 (HMAC-SHA256, 10000 rounds) draws from the
        /// password and the salt. That is what "openssl enc -aes-256-cbc -pbkdf2 -a -A" writes.
        /// </summary>
        public static string Decrypt(string password, string line)
        {
            byte[] data = Convert.FromBase64String(line);
            byte[] salt = new byte[8];
            Array.Copy(data, 8, salt, 0, 8);
            using (Rfc2898DeriveBytes kdf = new Rfc2898DeriveBytes(password, salt, 10000, HashAlgorithmName.SHA256))
            using (Aes aes = Aes.Create())
            {
                aes.Key = kdf.GetBytes(32);
                aes.IV = kdf.GetBytes(16);
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, 16, data.Length - 16));
                }
            }
        }

        /// <summary>
        /// The last system error code of this thread.
        /// </summary>
        public static int GetLastError()
        {
            return Marshal.GetLastWin32Error();
        }
    }
}
