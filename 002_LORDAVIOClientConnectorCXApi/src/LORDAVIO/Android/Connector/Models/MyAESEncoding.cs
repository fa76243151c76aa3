/*
 * Converts strings to Base64 ciphertext and back with AES, using the single key string held in the
 * key field. Encrypt writes the text through a CryptoStream into memory and Base64-encodes the
 * bytes, and Decrypt takes the reverse path. Each call builds and disposes its own Aes object, so
 * the only state an instance keeps is the key.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace LORDAVIO.Android.Connector.Models
{
    public class MyAESEncoding
    {
        string key = "AES_KEY_PLACEHOLDER";

        public string Decrypt(string cipherText)
        {
            // The UTF-8 byte count of key must be 16, 24 or 32, or assigning aes.Key throws.
            var keyBytes = Encoding.UTF8.GetBytes(key);
            using (var aes = Aes.Create())
            {
                aes.Key = keyBytes;
                aes.IV = new byte[16]; //initialising as zero array
                var decrypt = aes.CreateDecryptor(aes.Key, aes.IV);

                aes.Mode = CipherMode.ECB;
                aes.Padding = PaddingMode.PKCS7;

                // Input that is not valid Base64 throws FormatException here, before any
                // decryption starts.
                using (var data = new System.IO.MemoryStream(Convert.FromBase64String(cipherText)))
                using (var cs = new CryptoStream(data, decrypt, CryptoStreamMode.Read))
                using (var sr = new System.IO.StreamReader(cs))
                {
                    return sr.ReadToEnd();
                }
            }
        }

        public string Encrypt(string plainText)
        {
            var keyBytes = Encoding.UTF8.GetBytes(key);
            using (var aes = Aes.Create())
            {
                aes.Key = keyBytes;
                aes.IV = new byte[16];
                var encrypt = aes.CreateEncryptor(aes.Key, aes.IV);

                aes.Mode = CipherMode.ECB;
                aes.Padding = PaddingMode.PKCS7;

                using (var data = new System.IO.MemoryStream())
                using (var cs = new CryptoStream(data, encrypt, CryptoStreamMode.Write))
                using (var sw = new System.IO.StreamWriter(cs))
                {
                    sw.Write(plainText);
                    // Closing the writer also closes the CryptoStream, which writes the final
                    // padded block, so data.ToArray() must come after this line.
                    sw.Close();
                    return Convert.ToBase64String(data.ToArray());
                }
            }
        }
    }
}
