/*
 * Classifies FOLight event kinds with two switch-based extension methods: whether a kind is
 * handled as a real-time event, and whether it changes statistics.
 */
using System;
using RENTELIO.Statistics.SingleGame.Common;

namespace RENTELIO.Statistics.SingleGame.FOLight
{
    public static class FOLightEventExtensions
    {
        public static bool IsRealTimeEvent(this FOLightEvent type)
        {
            switch (type)
            {
                case FOLightEvent.FaceOff:
                    return true;
                default:
                    return false;
            }
        }

        public static bool IsAffectingStatistics(this FOLightEvent e)
        {
            switch (e)
            {
                case FOLightEvent.Players:
                case FOLightEvent.Period:
                case FOLightEvent.DeletePeriod:
                    return false;
                case FOLightEvent.FaceOff:
                    return true;
                // Any kind not listed above throws here, whereas IsRealTimeEvent returns false for
                // it, so a new enum member needs a case in this switch.
                default: throw new ArgumentOutOfRangeException(nameof(e));
            }
        }
    }
}
