using System;

namespace RENTELIO.Statistics.SingleGame.FOLight.Statistics
{
    /// <summary>
    /// OBJECT: Object for faceoff summaries.
    /// </summary>
    public class FOStat
    {
        /// <summary>
        /// The IncStats
        /// </summary>
        /// <param name="fostat">The fostat<see cref="FOStat"/></param>
        public void IncStats(FOStat fostat)
        {
            // Adds the other counts to this one; the argument itself is not changed.
            this.Won += fostat.Won;
            this.Lost += fostat.Lost;
        }

        /// <summary>
        /// The SetStats
        /// </summary>
        /// <param name="fostat">The fostat<see cref="FOStat"/></param>
        public void SetStats(FOStat fostat)
        {
            // Overwrites this object's counts with copies of the given values.
            this.Won = fostat.Won;
            this.Lost = fostat.Lost;
        }

        /// <summary>
        /// The Won
        /// </summary>
        public int Won { get; set; }

        /// <summary>
        /// The Lost
        /// </summary>
        public int Lost { get; set; }

        /// <summary>
        /// The Total
        /// </summary>
        public int Total { get { return Won + Lost; } }
    }
}
