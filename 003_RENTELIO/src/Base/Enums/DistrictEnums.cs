/*
 * District type ids; Other is 9, which leaves 4 to 8 unnamed.
 */
namespace RENTELIO.Base.Enums;

public static class DistrictEnums
{
    public enum DistrictType
    {
        Organizer = 1,
        Region = 2,
        District = 3,
        Other = 9,
    }
}
