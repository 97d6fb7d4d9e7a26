using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Impleo.Base.Password;

/// <summary>
/// Encrypts a password with AES (CBC, PKCS7) for sending to the server, which decrypts it with the
/// same key and IV. The key is used as given, so it must be 16, 24 or 32 bytes long (the callers
/// pass the 32 bytes of KeysConstants.Password, which makes it AES-256); the IV is 16 bytes, as
/// created by Aes.Create(). The password is encrypted as its UTF-8 bytes.
/// </summary>
public class AesGenerator
{
    /// <summary>
    /// Returns the cipher bytes, or an empty array when there is no password to encrypt.
    /// </summary>
    public byte[] Encrypt(string password, byte[] key, byte[] iv)
    {
        if (string.IsNullOrEmpty(password))
            return new byte[0];

        var plain = Encoding.UTF8.GetBytes(password);

        using (var aes = Aes.Create())
        {
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;

            using (var encryptor = aes.CreateEncryptor(key, iv))
            using (var output = new MemoryStream())
            {
                using (var crypto = new CryptoStream(output, encryptor, CryptoStreamMode.Write))
                {
                    crypto.Write(plain, 0, plain.Length);
                }
                return output.ToArray();
            }
        }
    }
}
