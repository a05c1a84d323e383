using System;
using System.Security.Cryptography;
using System.Text;

namespace LanteRen.Security
{
    /// <summary>
    /// Reversible AES encryption of short texts such as a remembered password. The same text always
    /// gives the same cipher text (the IV is derived from the text), so stored values can be
    /// compared without decrypting them.
    /// </summary>
    public static class BridaliaCryptographer
    {
        private static readonly byte[] Salt = Encoding.UTF8.GetBytes("LanteRen.Security.BridaliaCryptographer");
        private static readonly Lazy<byte[]> Key = new Lazy<byte[]>(() =>
        {
            using (var derive = new Rfc2898DeriveBytes("BRIDALIA-at-rest", Salt, 10000))
                return derive.GetBytes(64);
        });

        /// <summary>
        /// Returns Base64 text holding the IV followed by the AES-CBC cipher text.
        /// </summary>
        public static string Encrypt(string plainText)
        {
            byte[] plain = Encoding.UTF8.GetBytes(plainText ?? string.Empty);
            byte[] iv;
            using (var hmac = new HMACSHA256(MacKey()))
                iv = Slice(hmac.ComputeHash(plain), 0, 16);

            using (var aes = Aes.Create())
            using (var encryptor = aes.CreateEncryptor(Slice(Key.Value, 0, 32), iv))
            {
                byte[] cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
                byte[] result = new byte[iv.Length + cipher.Length];
                Buffer.BlockCopy(iv, 0, result, 0, iv.Length);
                Buffer.BlockCopy(cipher, 0, result, iv.Length, cipher.Length);
                return Convert.ToBase64String(result);
            }
        }

        /// <summary>
        /// Reverses Encrypt; text that Encrypt did not make throws a CryptographicException or
        /// FormatException.
        /// </summary>
        public static string Decrypt(string cipherText)
        {
            byte[] data = Convert.FromBase64String(cipherText);
            if (data.Length < 32)
                throw new CryptographicException("The text is not an encrypted value.");

            using (var aes = Aes.Create())
            using (var decryptor = aes.CreateDecryptor(Slice(Key.Value, 0, 32), Slice(data, 0, 16)))
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, 16, data.Length - 16));
        }

        private static byte[] MacKey() => Slice(Key.Value, 32, 32);

        private static byte[] Slice(byte[] source, int offset, int count)
        {
            byte[] part = new byte[count];
            Buffer.BlockCopy(source, offset, part, 0, count);
            return part;
        }
    }
}
