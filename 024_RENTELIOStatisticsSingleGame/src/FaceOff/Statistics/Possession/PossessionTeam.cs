/*
 * Possession split by team, with Total first as the zero default.
 */
namespace RENTELIO.Statistics.SingleGame.FaceOff.Statistics.Possession
{
    public enum PossessionTeam
    {
        Total, Home, Guest
    }
}
