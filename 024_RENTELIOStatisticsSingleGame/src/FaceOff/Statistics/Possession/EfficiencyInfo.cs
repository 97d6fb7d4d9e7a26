/*
 * Holds one cell of possession statistics: counts, times, steals, icings, shots and goals. It
 * derives display strings from them, including an average possession time and rates per 60 units
 * of Time. Text output for times and decimals goes through the shared formatting extensions.
 * Undefined results show as "N/A" instead of a number.
 */
#region Using Directives

using System;
using RENTELIO.Base.Extensions;

#endregion

namespace RENTELIO.Statistics.SingleGame.FaceOff.Statistics.Possession
{
    public class EfficiencyInfo
    {
        private const string NAString = "N/A";
        private const double Zero = 0.0;

        public int Count { get; internal set; }

        public int Time { get; internal set; }

        public string TimeDisplay
        {
            get
            {
                return Time.ToRENTELIOGameTimeFormat(true);
            }
        }

        public int Average
        {
            get
            {
                // A zero Count returns 0, which avoids dividing by zero.
                if (Count == 0)
                {
                    return 0;
                }

                // Rounded mean possession length, for example Time 95 over Count 4 gives 23.75,
                // which becomes 24.
                return (int)Math.Round((double)Time / (double)Count, 0);
            }
        }

        public string AverageDisplay
        {
            get
            {
                return Average.ToRENTELIOGameTimeFormat(true);
            }
        }

        public int Max { get; internal set; }

        public string MaxDisplay
        {
            get
            {
                return Max.ToRENTELIOGameTimeFormat(true);
            }
        }

        public int Steals { get; set; }

        public int Icings { get; set; }

        public int Attempts { get; set; }

        public int ShotsOnGoal { get; set; }

        public int Goals { get; set; }

        public int GFPT { get; set; }

        public string GFPTDisplay
        {
            get
            {
                // A zero GFPT, which includes the case where the ratio could not be computed,
                // shows as "N/A" instead of a formatted time.
                if (GFPT == 0)
                {
                    return NAString;
                }

                return GFPT.ToRENTELIOGameTimeFormat(true);
            }
        }
        public string AttAvgDisplay
        {
            get
            {
                // A zero Time would mean dividing by zero, so it shows as "N/A". A zero count with
                // nonzero Time shows a formatted 0.
                if (Time == 0)
                {
                    return NAString;
                }
                else if (Attempts == 0)
                {
                    return Zero.ToDecimalDisplayPoint(2);
                }

                // Dividing by 60.0 forces floating-point math, for example 12 attempts over Time
                // 300 gives 12 / 5 = 2.4.
                return ((double)Attempts / (Time / 60.0)).ToDecimalDisplayPoint(2);
            }
        }

        public string SOGAvgDisplay
        {
            get
            {
                // Same rules as the attempts rate: "N/A" when Time is zero, and a formatted 0 when
                // there are no shots on goal.
                if (Time == 0)
                {
                    return NAString;
                }
                else if (ShotsOnGoal == 0)
                {
                    return Zero.ToDecimalDisplayPoint(2);
                }

                return ((double)ShotsOnGoal / (Time / 60.0)).ToDecimalDisplayPoint(2);
            }
        }

        public string GFAvgDisplay
        {
            get
            {
                // Same rules again: "N/A" when Time is zero, and a formatted 0 when Goals is zero.
                if (Time == 0)
                {
                    return NAString;
                }
                else if (Goals == 0)
                {
                    return Zero.ToDecimalDisplayPoint(2);
                }

                return ((double)Goals / (Time / 60.0)).ToDecimalDisplayPoint(2);
            }
        }
    }
}
