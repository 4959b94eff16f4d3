using System;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;

namespace Torrador.IXROVO.Common.Security.Encryption
{
    /// <summary>
    /// Encrypts settings values (passwords, keys) with AES and a fixed key and vector, as Base64
    /// text. The same text always gives the same result, so stored values can be compared.
    /// </summary>
    public static class SimpleAes
    {
        private static readonly byte[] Key = Convert.FromBase64String("ajmA9aLxXiKzSQJwhwKk0yVZMTRZNnvIivDcdfMxDiQ=");
        private static readonly byte[] Vector = Convert.FromBase64String("jvvQ5kNYUDCXodfKYRWfUQ==");

        /// <summary>
        /// Empty text stays empty.
        /// </summary>
        public static string Encrypt(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }

            using var aes = Aes.Create();
            aes.Key = Key;
            return Convert.ToBase64String(aes.EncryptCbc(Encoding.UTF8.GetBytes(text), Vector));
        }

        /// <summary>
        /// Empty text stays empty; text that was not encrypted this way throws.
        /// </summary>
        public static string Decrypt(string encryptedText)
        {
            if (string.IsNullOrEmpty(encryptedText))
            {
                return string.Empty;
            }

            using var aes = Aes.Create();
            aes.Key = Key;
            return Encoding.UTF8.GetString(aes.DecryptCbc(Convert.FromBase64String(encryptedText), Vector));
        }

        public static Task<string> EncryptAsync(string text) => Task.FromResult(Encrypt(text));

        public static Task<string> DecryptAsync(string encryptedText) => Task.FromResult(Decrypt(encryptedText));
    }
}
