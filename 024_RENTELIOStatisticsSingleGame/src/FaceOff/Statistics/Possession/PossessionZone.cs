/*
 * Possession split by rink zone, with Total first as the zero default.
 */
namespace RENTELIO.Statistics.SingleGame.FaceOff.Statistics.Possession
{
    public enum PossessionZone
    {
        Total, Left, Neutral, Right
    }
}
