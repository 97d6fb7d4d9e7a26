/*
 * Possession split by zone type, with Total first as the zero default.
 */
namespace RENTELIO.Statistics.SingleGame.FaceOff.Statistics.Possession
{
    public enum PossessionZoneType
    {
        Total, Offensive, Neutral, Defensive
    }
}
