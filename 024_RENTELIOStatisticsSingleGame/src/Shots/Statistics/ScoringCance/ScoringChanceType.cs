/*
 * Scoring chance categories, with Total first as the zero default.
 */
namespace RENTELIO.Statistics.SingleGame.Shots.Statistics.ScoringCance
{
    public enum ScoringChanceType
    {
        Total, G, SOG, SPG, SBL
    }
}
