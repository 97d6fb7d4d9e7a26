/*
 * Possession split by score standing, with Total first as the zero default.
 */
namespace RENTELIO.Statistics.SingleGame.FaceOff.Statistics.Possession
{
    public enum PossessionTeamStanding
    {
        Total, Tied, Leading, Trailing
    }
}
