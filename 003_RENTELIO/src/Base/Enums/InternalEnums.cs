/*
 * Holds one nested application enum whose four members run from 1 to 4.
 */
namespace RENTELIO.Base.Enums
{
    public class InternalEnums
    {
        public enum ApplicationEnum
        {
            Order=1,
            Tkh,
            Teamsport,
            Rulebook
        }
    }
}
