/*
 * Converts text to uppercase hex ciphertext and back using DES, with one fixed key and IV shared
 * by both methods. Only output produced under that same key and IV decrypts.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace ServiceContract.drarolia.Public
{
    /// <summary>
    /// DES加解密（十六进制文本）
    /// </summary>
    public static class DESEncrypt
    {
        private static readonly byte[] Key = Encoding.ASCII.GetBytes("Bd9#kQ2!");
        private static readonly byte[] Iv = Encoding.ASCII.GetBytes("7m@Lx4Tz");

        /// <summary>
        /// 加密为大写十六进制文本
        /// </summary>
        public static string DesEncryptHex(string text)
        {
            byte[] input = Encoding.UTF8.GetBytes(text ?? string.Empty);
            using (var des = new DESCryptoServiceProvider())
            using (var ms = new MemoryStream())
            {
                // The CryptoStream is closed before ms.ToArray so that its final padded block is
                // flushed. The output is therefore a whole number of 8-byte blocks, and even empty
                // text gives 16 hex characters.
                using (var cs = new CryptoStream(ms, des.CreateEncryptor(Key, Iv), CryptoStreamMode.Write))
                {
                    cs.Write(input, 0, input.Length);
                }
                var sb = new StringBuilder();
                foreach (byte b in ms.ToArray())
                {
                    sb.Append(b.ToString("X2"));
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// 解密DesEncryptHex得到的十六进制文本；空文本得到空文本
        /// </summary>
        public static string DesDecrypt(string hex)
        {
            if (string.IsNullOrEmpty(hex))
            {
                return string.Empty;
            }
            // Each pair of hex characters becomes one byte. An odd final character is not read,
            // and non-hex text throws from Convert.ToByte.
            byte[] input = new byte[hex.Length / 2];
            for (int i = 0; i < input.Length; i++)
            {
                input[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }
            using (var des = new DESCryptoServiceProvider())
            using (var ms = new MemoryStream())
            {
                // Closing the stream checks the padding, so damaged ciphertext usually throws here
                // rather than returning text.
                using (var cs = new CryptoStream(ms, des.CreateDecryptor(Key, Iv), CryptoStreamMode.Write))
                {
                    cs.Write(input, 0, input.Length);
                }
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }
    }
}
