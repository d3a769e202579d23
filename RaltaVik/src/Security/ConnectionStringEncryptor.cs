using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace RaltaVik.Security
{
    public sealed class ConnectionStringEncryptor
    {
        // singelton instance 
        private static readonly Lazy<ConnectionStringEncryptor> _instance =
            new Lazy<ConnectionStringEncryptor>(() => new ConnectionStringEncryptor());

        // key and iv for AES encryption - must be 16 bytes each
        private readonly byte[] _key;
        private readonly byte[] _iv;

        public static ConnectionStringEncryptor Instance => _instance.Value;

        private ConnectionStringEncryptor()
        {
           // Initialize the key and IV with some default values
            // In a real application, you would want to use a more secure method to generate these
            // For demonstration purposes, we will use a static key and IV
            // Note: In a production environment, consider using a secure key management system
            // to generate and store these values securely.
            _key = Encoding.UTF8.GetBytes("REPLACE_KEY_16B!");
            _iv = Encoding.UTF8.GetBytes("REPLACE_IV_16B!!");
        }

        // Encrypts the input plain text using AES encryption
        public string Encrypt(string plainText)
        {
            // check if input is null or empty
            if (string.IsNullOrEmpty(plainText))
                return "";

            // encrypt the plain text into encrypted bytes
            using (var memoryStream = new MemoryStream())
            {
                using (var aes = Aes.Create())
                {
                    aes.Key = _key;
                    aes.IV = _iv;
                    aes.Mode = CipherMode.CBC;
                    aes.Padding = PaddingMode.PKCS7;

                    using (var encryptor = aes.CreateEncryptor())
                    using (var cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
                    using (var writer = new StreamWriter(cryptoStream, Encoding.UTF8, 1024, leaveOpen: true))
                    {
                        writer.Write(plainText);
                    }
                }

                return Convert.ToBase64String(memoryStream.ToArray());
            }
        }

        // Decrypts the input cipher text using AES decryption
        public string Decrypt(string cipherText)
        {
            // check if input is null or empty
            if (string.IsNullOrEmpty(cipherText))
                return "";
           
            string plainText = string.Empty;

            // convert the base64 encoded text to bytes
            using (var memoryStream = new MemoryStream(Convert.FromBase64String(cipherText)))
            {
                using (var aes = Aes.Create())
                {
                    aes.Key = _key;
                    aes.IV = _iv;
                    aes.Mode = CipherMode.CBC;
                    aes.Padding = PaddingMode.PKCS7;

                    using (var decryptor = aes.CreateDecryptor())
                    using (var cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read))
                    using (var reader = new StreamReader(cryptoStream, Encoding.UTF8))
                    {
                        plainText = reader.ReadToEnd();
                    }
                }
            }

            return plainText;
        }
    }
}
