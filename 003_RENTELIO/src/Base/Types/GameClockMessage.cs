/*
 * Serializable game clock snapshot holding the period number, the time in period, a running flag
 * and a counting-direction flag. Equals compares only the running flag, the period and the time in
 * period. Two messages that differ only in CountingUpwards are therefore equal.
 */
using System;

namespace RENTELIO.Base.Types
{
    [Serializable]
    public class GameClockMessage
    {
        public int PeriodNo { get; set; }

        public int TimeInPeriod { get; set; }

        public bool IsRunning { get; set; }

        public bool CountingUpwards { get; set; }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            var m = obj as GameClockMessage;
            if (m == null)
            {
                return false;
            }

            if (IsRunning != m.IsRunning)
            {
                return false;
            }

            if (PeriodNo != m.PeriodNo)
            {
                return false;
            }

            if (TimeInPeriod != m.TimeInPeriod)
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
