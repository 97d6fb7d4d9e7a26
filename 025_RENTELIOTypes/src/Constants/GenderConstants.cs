/*
 * Single-letter gender codes: "M" for male and "F" for female.
 */
namespace RENTELIO.Types.Constants
{
    public static class GenderConstants
    {
        public const string MaleCode = "M";
        public const string FemaleCode = "F";
    }

}
