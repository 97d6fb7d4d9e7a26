/*
 * Classifies face-off event types by whether they are real-time and whether they change
 * statistics; FaceOffFile uses the second check to track the last statistics-affecting event.
 */
using System;
using RENTELIO.Base.Enums;

namespace RENTELIO.Statistics.SingleGame.FaceOff
{
    public static class FaceOffEventExtensions
    {
        public static bool IsRealTimeEvent(this FaceOffEvent type)
        {
            if (type == FaceOffEvent.FaceOff) return true;
            if (type == FaceOffEvent.PublishReport) return true;
            if (type == FaceOffEvent.TeamChange) return true;
            // Any other type, known or new, returns false here.
            return false;
        }

        public static bool IsAffectingStatistics(this FaceOffEvent e)
        {
            switch (e)
            {
                case FaceOffEvent.Players:
                case FaceOffEvent.Period:
                case FaceOffEvent.DeletePeriod:
                case FaceOffEvent.PublishReport:
                case FaceOffEvent.ZoneChange:
                    return false;

                case FaceOffEvent.FaceOff:
                case FaceOffEvent.TeamChange:
                case FaceOffEvent.Icing:
                case FaceOffEvent.ZoneEntry:
                    return true;
                default:
                    // Unlike IsRealTimeEvent, an unlisted type throws, so a new enum member needs
                    // a case here.
                    throw new ArgumentOutOfRangeException(nameof(e));
            }
        }
    }
}
