using System;
using System.Security.Cryptography;
using System.Text;

namespace BelraFen
{
    /// <summary>
    /// TripleDES (CBC, PKCS7) with the given 24-byte key and 8-byte IV. Text is encrypted as
    /// UTF-8 and the cipher text is written as Base64, so it can be kept in a text file.
    /// </summary>
    public class DataEncryptor
    {
        private byte[] key;
        private byte[] iv;

        public DataEncryptor(byte[] key, byte[] iv)
        {
            this.key = key;
            this.iv = iv;
        }

        public string EncryptString(string plainText)
        {
            using (var tripleDes = new TripleDESCryptoServiceProvider())
            using (ICryptoTransform transform = tripleDes.CreateEncryptor(key, iv))
            {
                byte[] data = Encoding.UTF8.GetBytes(plainText);
                return Convert.ToBase64String(transform.TransformFinalBlock(data, 0, data.Length));
            }
        }

        public string DecryptString(string cipherText)
        {
            using (var tripleDes = new TripleDESCryptoServiceProvider())
            using (ICryptoTransform transform = tripleDes.CreateDecryptor(key, iv))
            {
                byte[] data = Convert.FromBase64String(cipherText);
                return Encoding.UTF8.GetString(transform.TransformFinalBlock(data, 0, data.Length));
            }
        }
    }
}
