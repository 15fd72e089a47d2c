/*
 * Encrypts UTF-8 text to Base64 and decrypts it back. Crypt and DeCrypt build their Aes object
 * through the same Create, so DeCrypt needs the same key and vector texts that Crypt was given.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace EvvaRex.Tools
{
    /// <summary>
    /// AES (CBC, PKCS7) of texts with the key and vector that the caller gives as texts; the cipher travels as Base64.
    /// </summary>
    public static class AesCryptHelper
    {
        public static string Crypt(string text, string key, string vector)
        {
            using (var aes = Create(key, vector))
            using (var encryptor = aes.CreateEncryptor())
            {
                byte[] plain = Encoding.UTF8.GetBytes(text);
                return Convert.ToBase64String(encryptor.TransformFinalBlock(plain, 0, plain.Length));
            }
        }

        public static string DeCrypt(string cipherText, string key, string vector)
        {
            using (var aes = Create(key, vector))
            using (var decryptor = aes.CreateDecryptor())
            {
                // Text that is not valid Base64 throws FormatException here, before any
                // decryption.
                byte[] cipher = Convert.FromBase64String(cipherText);
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(cipher, 0, cipher.Length));
            }
        }

        private static Aes Create(string key, string vector)
        {
            var aes = Aes.Create();
            // The UTF-8 bytes of the key must number 16, 24 or 32 or the Key setter throws; for
            // example, 16 ASCII characters give AES-128.
            aes.Key = Encoding.UTF8.GetBytes(key);
            // The vector must come to exactly 16 bytes, the AES block size.
            aes.IV = Encoding.UTF8.GetBytes(vector);
            return aes;
        }
    }
}
