/*
 * Internal start and stop marker kinds, with None as the zero default.
 */
namespace RENTELIO.Statistics.SingleGame.Game.Statistics.PP
{
    internal enum StartStopType
    {
        None, Start2, Stop2, Start5, Stop5, PPGoal
    }
}
