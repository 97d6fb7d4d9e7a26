/*
 * Holds the counters for one possession bucket, plus a grid of zone-to-zone timing entries that is
 * filled lazily. Counters only grow: each Inc method adds one or the given amount, and the private
 * setters leave these methods as the only way to change them.
 */
using FO = RENTELIO.Base.Enums.GameEnums;

namespace RENTELIO.Statistics.SingleGame.FaceOff.Statistics.Possession.Calculate
{

 
   public class PossessionStatistics
    {
        public int PossessionCount { get; private set; }
        public void IncPossessionCount()
        {
            this.PossessionCount += 1;
        }
        public int Time { get; private set; }
        public void IncTime()
        {
            this.Time += 1;
        }
        public int Gains { get; private set; }
        public void IncGains()
        {
            this.Gains += 1;
        }

        /// <summary>
        /// Counts gains that did not happen on a faceoff second. Calculate raises it only together
        /// with Gains, so there it never exceeds Gains.
        /// </summary>
        public int GainsExcludingFO{ get; private set; }
        public void IncGainsExcludingFO()
        {
            this.GainsExcludingFO += 1;
        }

        public int Attempts { get;private set; }
        public void IncAttempts(int c)
        {
            this.Attempts += c;
        }

        public int GoalsFor { get; private set; }
        public void IncGoalsFor(int c)
        {
            this.GoalsFor += c;
        }

        public int IcingsFor { get; private set; }
        public void IncIcingsFor(int c)
        {
            this.IcingsFor += c;
        }

        public int Shots { get; private set; }
        public void IncShots(int c)
        {
            this.Shots += c;
        }

        public int SOGs { get; private set; }
        public void IncSOGs(int c)
        {
            this.SOGs += c;
        }

        public int G { get; private set; }
        public void IncG(int c)
        {
            this.G += c;
        }

       
    }

    public class TeamPossessionEffiency
    {
        TimeInfo[,] TimeFromZoneToZone = new TimeInfo[4,4];

        /// <summary>
        /// Creates and stores an entry on first access, so even a read adds one. The
        /// PossessionZoneType values cast to int must lie in 0..3.
        /// </summary>
        public TimeInfo this[PossessionZoneType from, PossessionZoneType to]
        {
            get
            {
                TimeInfo val = TimeFromZoneToZone[(int)from, (int)to];
                if (val == null)
                {
                    val = new TimeInfo();
                    TimeFromZoneToZone[(int)from, (int)to] = val;
                }
                return val;
            }
                
        }


    }



}
