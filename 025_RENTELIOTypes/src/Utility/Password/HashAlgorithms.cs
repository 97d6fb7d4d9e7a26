/*
 * Password hash algorithm choices; SHA1 is 0, the enum's default value.
 */
namespace RENTELIO.Types.Utility.Password
{
    public enum HashAlgorithms
    {
        SHA1 = 0
    }
}
