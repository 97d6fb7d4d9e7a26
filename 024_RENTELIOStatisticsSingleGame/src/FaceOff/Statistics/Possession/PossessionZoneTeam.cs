/*
 * Possession split by whose zone, with Total first as the zero default.
 */
namespace RENTELIO.Statistics.SingleGame.FaceOff.Statistics.Possession
{
    public enum PossessionZoneTeam
    {
        Total, Home, Neutral, Guest
    }
}
