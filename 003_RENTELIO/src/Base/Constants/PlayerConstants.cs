/*
 * Integer thresholds for player rules: age limits, a day count, a grant limit, and PlayerLevelU16,
 * which equals PlayerEnums.Level.U16 (3). OverageWomenMinAge and EGDistributionMinAge both equal
 * JuniorMaxAge (19).
 */
namespace RENTELIO.Base.Constants;

public static class PlayerConstants
{
    public const int PlayerLevelU16 = 3;
    public const int ContractMinAge = 14;
    public const int JuniorMinAge = 16;
    public const int JuniorMaxAge = 19;
    public const int OverageMenMinAge = 21;
    public const int OverageWomenMinAge = 19;
    public const int EGDistributionMinAge = 19;
    public const int EGMinTransferDays = 30;
    public const int VeteranStartAge = 40;
    public const int TKHAge = 8;
    public const int LetterOfApprovalMaxAge = 18;
    public const int PlayerEGNiuClubMaxGrants = 16;
}
