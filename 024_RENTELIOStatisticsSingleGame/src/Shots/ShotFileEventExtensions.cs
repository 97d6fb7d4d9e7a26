/*
 * Decides which shots event types change statistics. Only Action does; Players, Period,
 * DeletePeriod and PublishReport do not. Any other value throws ArgumentOutOfRangeException, so a
 * new event type needs a case here before AddEvent can accept it.
 */
namespace RENTELIO.Statistics.SingleGame.Shots
{
    using System;

    public static class ShotFileEventExtensions
    {
        public static bool IsAffectingStatistics(this ShotFileEvent e)
        {
            switch (e)
            {
                case ShotFileEvent.Action:
                    return true;
                case ShotFileEvent.Players:
                case ShotFileEvent.Period:
                case ShotFileEvent.DeletePeriod:
                case ShotFileEvent.PublishReport:
                    return false;
                default:
                    throw new ArgumentOutOfRangeException("e");
            }
        }
    }
}
