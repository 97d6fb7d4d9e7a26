/*
 * Cup round kinds and cup game team slot kinds.
 */
namespace RENTELIO.Base.Enums;

public static class CupEnums
{
    /// <summary>
    /// Lower numbers are later rounds: Final is 1 and QualificationRound is 6.
    /// </summary>
    public enum CupRoundType
    {
        /// <summary>
        /// Champion game
        /// </summary>
        Final = 1,

        SemiFinal = 2,

        QuarterFinal = 3,

        EightFinals = 4,

        SixteenFinals = 5,

        QualificationRound = 6
    }

    /// <summary>
    /// Starts at NotSet = 1, so a default 0 is not NotSet.
    /// </summary>
    public enum GameTeamType
    {
        NotSet = 1,
        TeamInGroup = 2,
        WinnerFromCupGame = 3,
        LoserFromCupGame = 4,
        NotPlayed = 5,
        FromGroupStanding = 6,
        ToBeSelected = 7,
        RankedWinner = 8,
        RankedLoser = 9
    }
}
