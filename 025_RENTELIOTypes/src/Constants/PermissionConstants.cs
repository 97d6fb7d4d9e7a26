/*
 * Permission contact details: an email address and a phone number.
 */
namespace RENTELIO.Types.Constants
{
    public static class PermissionConstants
    {
        public const string EMail = "tillstand@org.example";
        public const int SIFPhoneNumber = 123;
    }
}
