/*
 * Holds the venue name id 999 used when no venue is decided.
 */
namespace RENTELIO.Base.Constants;

public static class VenueConstants
{
    public const int VenueNotDecidedVenueNameId = 999;
}
