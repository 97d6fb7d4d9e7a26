/*
 * String encryption contract; the vector argument is optional and defaults to null.
 */
namespace RENTELIO.Types
{
    public interface IAesEncryptionProvider
    {
        string Encrypt(string data, string vector = null);
        string Decrypt(string data, string vector = null);
    }
}
