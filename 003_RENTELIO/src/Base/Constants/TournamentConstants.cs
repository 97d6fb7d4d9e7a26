/*
 * Tournament type ids 40 to 43; the odd values 41 and 43 are the Ladies variants.
 */
namespace RENTELIO.Base.Constants;
public static class TournamentConstants
{
    public const int TournamentTypeVeteranId = 40;
    public const int TournamentTypeVeteranLadiesId = 41;
    public const int TournamentTypeRekrationId = 42;
    public const int TournamentTypeRekrationLadiesId = 43;
}
