/*
 * System-wide constant: the minimum invoice team count is 2.
 */
namespace RENTELIO.Types.Constants
{
    public static class SystemConstants
    {
        public const int MinInvoiceTeamCount = 2;
    }
}
