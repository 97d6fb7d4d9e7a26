/*
 * Sorts each ClientEnums.Type value into one of two groups, WPF clients or web clients. The two
 * switches list the same ten values with opposite results, so for any listed value exactly one of
 * the two methods returns true.
 */
namespace RENTELIO.Base.Enums
{
    public static class ClientEnumsExtensions
    {
        public static bool IsWPFClientType(this ClientEnums.Type e)
        {
            switch (e)
            {
                case ClientEnums.Type.Production:
                case ClientEnums.Type.Test:
                case ClientEnums.Type.Melveria:
                case ClientEnums.Type.Development:
                case ClientEnums.Type.Demonstration:
                case ClientEnums.Type.Valdavik:
                case ClientEnums.Type.Marathon:
                    return true;

                case ClientEnums.Type.Web:
                case ClientEnums.Type.TalvoVia:
                case ClientEnums.Type.DravoVo:
                    return false;
                // A value outside the ten listed, such as a newly added enum member or an integer
                // cast to the enum, throws instead of falling into either group, so a new member
                // has to appear in both switches.
                default:
                    throw new System.ArgumentOutOfRangeException(nameof(e));
            }
        }

        public static bool IsWebClientType(this ClientEnums.Type e)
        {
            switch (e)
            {
                case ClientEnums.Type.Production:
                case ClientEnums.Type.Test:
                case ClientEnums.Type.Melveria:
                case ClientEnums.Type.Development:
                case ClientEnums.Type.Demonstration:
                case ClientEnums.Type.Valdavik:
                case ClientEnums.Type.Marathon:
                    return false;

                case ClientEnums.Type.Web:
                case ClientEnums.Type.TalvoVia:
                case ClientEnums.Type.DravoVo:
                    return true;
                default:
                    throw new System.ArgumentOutOfRangeException(nameof(e));
            }
        }

    }
}
