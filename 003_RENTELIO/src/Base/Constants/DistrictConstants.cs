/*
 * District id constants; DefaultId and SIFId share the value 90.
 */
namespace RENTELIO.Base.Constants;
public static class DistrictConstants
{
    public const int DefaultId = 90;
    public const int SIFId = 90;
    public const int RINId = 91;
}
