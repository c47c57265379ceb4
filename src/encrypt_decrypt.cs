using System;
using System.Security.Cryptography;
using System.Text;

namespace MelvoLin
{
    /// <summary>
    /// The payload encryption of the protocol: AES-128 with PKCS7 padding over UTF-8 text, the
    /// cipher text in Base64. The key string's UTF-8 bytes are copied into 16 bytes, zero-filled
    /// when shorter and cut when longer. Encrypt and Decrypt use ECB; the CBC pair uses the same
    /// 16 bytes as key and IV.
    /// </summary>
    public class encrypt_decrypt
    {
        public static string Encrypt(string plainText, string key)
        {
            return Convert.ToBase64String(Transform(Encoding.UTF8.GetBytes(plainText), key, CipherMode.ECB, true));
        }

        public static string Decrypt(string cipherText, string key)
        {
            return Encoding.UTF8.GetString(Transform(Convert.FromBase64String(cipherText), key, CipherMode.ECB, false));
        }

        public static string EncryptCBC(string plainText, string key)
        {
            return Convert.ToBase64String(Transform(Encoding.UTF8.GetBytes(plainText), key, CipherMode.CBC, true));
        }

        public static string DecryptCBC(string cipherText, string key)
        {
            return Encoding.UTF8.GetString(Transform(Convert.FromBase64String(cipherText), key, CipherMode.CBC, false));
        }

        private static byte[] Transform(byte[] input, string key, CipherMode mode, bool encrypt)
        {
            byte[] keyBytes = new byte[16];
            byte[] given = Encoding.UTF8.GetBytes(key);
            Array.Copy(given, keyBytes, Math.Min(given.Length, keyBytes.Length));
            using (Aes aes = Aes.Create())
            {
                aes.Mode = mode;
                aes.Padding = PaddingMode.PKCS7;
                aes.Key = keyBytes;
                aes.IV = keyBytes;
                using (ICryptoTransform transform = encrypt ? aes.CreateEncryptor() : aes.CreateDecryptor())
                {
                    return transform.TransformFinalBlock(input, 0, input.Length);
                }
            }
        }
    }
}
