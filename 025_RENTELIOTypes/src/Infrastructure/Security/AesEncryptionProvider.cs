/*
 * Encrypts and decrypts strings with Rijndael and carries the ciphertext as Base64 text in which
 * '/', '+' and '=' are replaced by '-', '_' and '.'. The key and the initialization vector are
 * both derived from strings, each as the first 16 bytes of the SHA-1 hash of its UTF-16 text. A
 * vector string passed per call overrides the default vector given to the constructor, and Decrypt
 * needs the same key and vector strings as the matching Encrypt call. A second provider returns
 * its input unchanged in both directions.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace RENTELIO.Types.Infrastructure.Security
{
    public class AesEncryptionProvider : IAesEncryptionProvider
    {
        readonly SHA1 _sha1;
        readonly byte[] _key;
        readonly byte[] _defaultVector;

        /// <summary>
        /// Both strings are hashed once here; a key for which GetHash returns null leaves _key
        /// null, so every later Encrypt or Decrypt throws ArgumentNullException.
        /// </summary>
        public AesEncryptionProvider(string key, string defaultVector)
        {
            _sha1 = SHA1.Create();
            _key = GetHash(key);
            _defaultVector = GetHash(defaultVector);
        }

        byte[] GetHash(string data)
        {
            if (data.IsNullOrEmpty())
            {
                return null;
            }
            // SHA-1 gives 20 bytes; keeping the first 16 yields a 128-bit key and a vector
            // matching Rijndael's default 128-bit block.
            return _sha1.ComputeHash(Encoding.Unicode.GetBytes(data)).Take(16).ToArray();
        }

        byte[] GetVectorOrDefault(string vector)
        {
            // A vector string that hashes to null falls back to the constructor's default; if that
            // is missing too, the call fails before any cryptographic work.
            var vec = GetHash(vector) ?? _defaultVector;
            if (vec == null)
            {
                throw new NullReferenceException("No initialization vector specified");
            }
            return vec;
        }

        public string Encrypt(string data, string vector)
        {
            // For example, a Base64 result "ab+/cd==" is returned as "ab_-cd..". Null or empty
            // plain text throws ArgumentNullException.
            return Convert.ToBase64String(EncryptStringToBytes_Aes(data, _key, GetVectorOrDefault(vector))).Replace('/', '-').Replace('+', '_').Replace('=', '.');
        }

        public string Decrypt(string data, string vector)
        {
            // Base64 never contains '-', '_' or '.', so each maps back without ambiguity; text
            // that is still not valid Base64 throws FormatException.
            data = data.Replace('-', '/');
            data = data.Replace('_', '+');
            data = data.Replace('.', '=');
            return DecryptStringFromBytes_Aes(Convert.FromBase64String(data), _key, GetVectorOrDefault(vector));
        }

        private static byte[] EncryptStringToBytes_Aes(string plainText, byte[] key, byte[] vector)
        {
            // Check arguments. 
            if (plainText == null || plainText.Length <= 0)
                throw new ArgumentNullException("plainText");
            if (key == null || key.Length == 0)
                throw new ArgumentNullException("Key");
            if (vector == null || vector.Length == 0)
                throw new ArgumentNullException("IV");
            // Create an instance of the Rijndael class.
            byte[] encrypted;
            // Rijndael.Create defaults to CBC mode with PKCS7 padding, which always adds padding:
            // 5 UTF-8 bytes encrypt to 16 bytes and 16 bytes encrypt to 32.
            using (Rijndael aesAlg = Rijndael.Create())
            {
                // Create an encrytor to perform the stream transform.
                aesAlg.Key = key;
                aesAlg.IV = vector;
                ICryptoTransform encryptor = aesAlg.CreateEncryptor(aesAlg.Key, aesAlg.IV);

                // Create the streams used for encryption.
                using (MemoryStream msEncrypt = new MemoryStream())
                {
                    using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                    {
                        using (StreamWriter swEncrypt = new StreamWriter(csEncrypt))
                        {
                            swEncrypt.Write(plainText);
                        }

                        // Read only after the StreamWriter is disposed, which closes the
                        // CryptoStream and flushes the final padded block; reading earlier would
                        // miss that block.
                        encrypted = msEncrypt.ToArray();
                    }
                }
            }

            // Return the encrypted bytes from the memory stream.
            return encrypted;
        }

        private static string DecryptStringFromBytes_Aes(byte[] cipherText, byte[] key, byte[] vector)
        {
            // Check arguments. 
            if (cipherText == null || cipherText.Length == 0)
                throw new ArgumentNullException("cipherText");
            if (key == null || key.Length == 0)
                throw new ArgumentNullException("Key");
            if (vector == null || vector.Length == 0)
                throw new ArgumentNullException("Key");

            // Declare the string used to hold 
            // the decrypted text. 
            string plaintext = null;

            // Create an instance of the Rijndael class 
            // with the specified key and IV. 
            using (Rijndael aesAlg = Rijndael.Create())
            {
                aesAlg.Key = key;
                aesAlg.IV = vector;

                // Create a decrytor to perform the stream transform.
                ICryptoTransform decryptor = aesAlg.CreateDecryptor(aesAlg.Key, aesAlg.IV);

                // Create the streams used for decryption. 
                using (MemoryStream msDecrypt = new MemoryStream(cipherText))
                {
                    using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                    {
                        // The reader decodes as UTF-8 by default, matching the writer on the
                        // encrypt side; a wrong key or vector typically surfaces here as a
                        // CryptographicException about padding.
                        using (StreamReader srDecrypt = new StreamReader(csDecrypt))
                        {
                            // Read the decrypted bytes from the decrypting stream 
                            // and place them in a string.
                            plaintext = srDecrypt.ReadToEnd();

                        }
                    }
                }
            }
            return plaintext;
        }

    }

    /// <summary>
    /// Returns the data unchanged in both directions and ignores the vector; with no access
    /// modifier it is internal to this assembly.
    /// </summary>
    class AesEncryptionProviderNoSecurity : IAesEncryptionProvider
    {
        public string Encrypt(string data, string vector)
        {
            return data;
        }

        public string Decrypt(string data, string vector)
        {
            return data;
        }
    }
}
