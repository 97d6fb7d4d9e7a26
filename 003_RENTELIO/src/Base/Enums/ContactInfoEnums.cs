/*
 * Numeric contact-type ids; no member has value 0, the enum's default.
 */
namespace RENTELIO.Base.Enums;

public static class ContactInfoEnums
{
    public enum Type
    {
        Phone = 1,
        Mobile = 2,
        EMail = 3,
        EMailSecondary = 4,
        VH1Mobile = 5,
        VH2Mobile = 6
    }
}
