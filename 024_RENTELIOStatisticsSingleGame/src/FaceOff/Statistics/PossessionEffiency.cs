/*
 * Aggregates per-period possession transitions into team-level totals for the team's own play
 * (For) and for its opponent (Against). ApplyList sums the Time and Count of selected zone-to-zone
 * cells from each TeamPeriodPossession. Defensive-zone gains are read from
 * PossessionEffiencyDefZone and neutral-zone gains from PossessionEffiencyNeutralZone. The
 * read-only AvgDisplay properties then divide each time sum by its count and format the result, so
 * they only reflect data after ApplyList has run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.FaceOff.Statistics.Possession;
using RENTELIO.Statistics.SingleGame.FaceOff.Statistics.Possession.Calculate;

namespace RENTELIO.Statistics.SingleGame.FaceOff.Statistics
{
    /// <summary>
    /// A plain holder of summed values whose setters are all public, so any value set directly is
    /// overwritten on the next ApplyList call.
    /// </summary>
    public class PossessionEffiency
    {
        /// <summary>
        /// Nothing from teamType is kept, so the For or Against meaning comes only from which list
        /// ApplyList receives in each argument.
        /// </summary>
        public PossessionEffiency(GameEnums.HomeGuest teamType)
        {
            
        }
        #region Gained Def Zone         

        /// <summary>
        /// Sum of Time over Neutral-to-Offensive transitions in the defensive-zone table, paired
        /// with the count below to form the average.
        /// </summary>
        public int GainDefTimeNeutralToOffensiveFor { get; set; }
        public int GainDefCountNeutralToOffensiveFor { get; set; }
        /// <summary>
        /// The average uses integer division and returns 0 for a zero count before formatting; for
        /// example, time 125 over count 2 yields 62, and count 0 yields 0 instead of throwing
        /// DivideByZeroException.
        /// </summary>
        public string GainDefNeutralToOffensiveAvgDisplayFor
        {
            get { return (GainDefCountNeutralToOffensiveFor == 0 ? 0 : GainDefTimeNeutralToOffensiveFor / GainDefCountNeutralToOffensiveFor).ToRENTELIOGameTimeFormat(); }
        }

        /// <summary>
        /// Defensive-to-Neutral cell of the same table, averaged the same way by the property
        /// below.
        /// </summary>
        public int GainDefTimeDefensiveToNeutralFor { get; set; }
        public int GainDefCountDefensiveToNeutralFor { get; set; }
        public string GainDefDefensiveToNeutralAvgDisplayFor
        {
            get { return (GainDefCountDefensiveToNeutralFor == 0 ? 0 : GainDefTimeDefensiveToNeutralFor / GainDefCountDefensiveToNeutralFor).ToRENTELIOGameTimeFormat(); }
        }

        public int GainDefTimeDefensiveToOffensiveFor { get; set; }
        public int GainDefCountDefensiveToOffensiveFor { get; set; }
        public string GainDefDefensiveToOffensiveAvgDisplayFor
        {
            get { return (GainDefCountDefensiveToOffensiveFor == 0 ? 0 : GainDefTimeDefensiveToOffensiveFor / GainDefCountDefensiveToOffensiveFor).ToRENTELIOGameTimeFormat(); }
        }

        #endregion 

        #region Gained Neu Zone  
        /// <summary>
        /// Read from PossessionEffiencyNeutralZone rather than the defensive-zone table, even
        /// though the Neutral-to-Offensive cell key is the same.
        /// </summary>
        public int GainNeuCountNeutralToOffensiveFor { get; set; }
        public int GainNeuTimeNeutralToOffensiveFor { get; set; }
        public string GainNeuNeutralToOffensiveAvgDisplayFor
        {
            get { return (GainNeuCountNeutralToOffensiveFor == 0 ? 0 : GainNeuTimeNeutralToOffensiveFor / GainNeuCountNeutralToOffensiveFor).ToRENTELIOGameTimeFormat(); }
        }
        /// <summary>
        /// Count from the Neutral-to-Defensive cell of the neutral-zone table; it has no time and
        /// no average.
        /// </summary>
        public int GainNeuThenRegroupsFor { get; set; }
        /// <summary>
        /// Filled from the same Neutral-to-Offensive count as GainNeuCountNeutralToOffensiveFor, so
        /// after ApplyList the two hold equal values.
        /// </summary>
        public int GainNeuThenAttacksFor { get; set; }
        #endregion 

        #region Against Def Zone         

        /// <summary>
        /// The Against region mirrors the For properties one for one and is filled from the
        /// opponent list in ApplyList.
        /// </summary>
        public int GainDefTimeNeutralToOffensiveAgainst { get; set; }
        public int GainDefCountNeutralToOffensiveAgainst { get; set; }
        public string GainDefNeutralToOffensiveAvgDisplayAgainst
        {
            get { return (GainDefCountNeutralToOffensiveAgainst == 0 ? 0 : GainDefTimeNeutralToOffensiveAgainst / GainDefCountNeutralToOffensiveAgainst).ToRENTELIOGameTimeFormat(); }
        }

        public int GainDefTimeDefensiveToNeutralAgainst { get; set; }
        public int GainDefCountDefensiveToNeutralAgainst { get; set; }
        public string GainDefDefensiveToNeutralAvgDisplayAgainst
        {
            get { return (GainDefCountDefensiveToNeutralAgainst == 0 ? 0 : GainDefTimeDefensiveToNeutralAgainst / GainDefCountDefensiveToNeutralAgainst).ToRENTELIOGameTimeFormat(); }
        }

        public int GainDefTimeDefensiveToOffensiveAgainst { get; set; }
        public int GainDefCountDefensiveToOffensiveAgainst { get; set; }
        public string GainDefDefensiveToOffensiveAvgDisplayAgainst
        {
            get { return (GainDefCountDefensiveToOffensiveAgainst == 0 ? 0 : GainDefTimeDefensiveToOffensiveAgainst / GainDefCountDefensiveToOffensiveAgainst).ToRENTELIOGameTimeFormat(); }
        }

        #endregion 

        #region Against Neu Zone  
        public int GainNeuCountNeutralToOffensiveAgainst { get; set; }
        public int GainNeuTimeNeutralToOffensiveAgainst { get; set; }
        public string GainNeuNeutralToOffensiveAvgDisplayAgainst
        {
            get { return (GainNeuCountNeutralToOffensiveAgainst == 0 ? 0 : GainNeuTimeNeutralToOffensiveAgainst / GainNeuCountNeutralToOffensiveAgainst).ToRENTELIOGameTimeFormat(); }
        }
        public int GainNeuThenRegroupsAgainst { get; set; }
        public int GainNeuThenAttacksAgainst { get; set; }
        #endregion

        /// <summary>
        /// Assigns rather than adds, so each call recomputes every sum from scratch. An empty list
        /// sets its side to zero, and a null list makes LINQ Sum throw ArgumentNullException. A
        /// total above int.MaxValue throws OverflowException because Enumerable.Sum on ints is
        /// checked. Each element is indexed by a [from, to] pair of PossessionZoneType.
        /// </summary>
        public void ApplyList(List<TeamPeriodPossession> forlist, List<TeamPeriodPossession> againstlist)
        {
            #region For 
            //Def Zone Gain
            GainDefTimeNeutralToOffensiveFor = forlist.Sum(x => x.PossessionEffiencyDefZone[PossessionZoneType.Neutral, PossessionZoneType.Offensive].Time);
            GainDefCountNeutralToOffensiveFor = forlist.Sum(x => x.PossessionEffiencyDefZone[PossessionZoneType.Neutral, PossessionZoneType.Offensive].Count);

            GainDefTimeDefensiveToNeutralFor = forlist.Sum(x => x.PossessionEffiencyDefZone[PossessionZoneType.Defensive, PossessionZoneType.Neutral].Time);
            GainDefCountDefensiveToNeutralFor = forlist.Sum(x => x.PossessionEffiencyDefZone[PossessionZoneType.Defensive, PossessionZoneType.Neutral].Count);

            GainDefTimeDefensiveToOffensiveFor = forlist.Sum(x => x.PossessionEffiencyDefZone[PossessionZoneType.Defensive, PossessionZoneType.Offensive].Time);
            GainDefCountDefensiveToOffensiveFor = forlist.Sum(x => x.PossessionEffiencyDefZone[PossessionZoneType.Defensive, PossessionZoneType.Offensive].Count);

            //Neu Zone Gain
            GainNeuCountNeutralToOffensiveFor = forlist.Sum(x => x.PossessionEffiencyNeutralZone[PossessionZoneType.Neutral, PossessionZoneType.Offensive].Count);
            GainNeuTimeNeutralToOffensiveFor = forlist.Sum(x => x.PossessionEffiencyNeutralZone[PossessionZoneType.Neutral, PossessionZoneType.Offensive].Time);
            GainNeuThenAttacksFor = forlist.Sum(x => x.PossessionEffiencyNeutralZone[PossessionZoneType.Neutral, PossessionZoneType.Offensive].Count);
            // Regroups are the transitions from Neutral back to Defensive.
            GainNeuThenRegroupsFor = forlist.Sum(x => x.PossessionEffiencyNeutralZone[PossessionZoneType.Neutral, PossessionZoneType.Defensive].Count);
            #endregion 

            #region Against 
            //Def Zone Gain
            GainDefTimeNeutralToOffensiveAgainst = againstlist.Sum(x => x.PossessionEffiencyDefZone[PossessionZoneType.Neutral, PossessionZoneType.Offensive].Time);
            // The Against side reads the same cells from againstlist, so For and Against values
            // line up pairwise.
            GainDefCountNeutralToOffensiveAgainst = againstlist.Sum(x => x.PossessionEffiencyDefZone[PossessionZoneType.Neutral, PossessionZoneType.Offensive].Count);

            GainDefTimeDefensiveToNeutralAgainst = againstlist.Sum(x => x.PossessionEffiencyDefZone[PossessionZoneType.Defensive, PossessionZoneType.Neutral].Time);
            GainDefCountDefensiveToNeutralAgainst = againstlist.Sum(x => x.PossessionEffiencyDefZone[PossessionZoneType.Defensive, PossessionZoneType.Neutral].Count);

            GainDefTimeDefensiveToOffensiveAgainst = againstlist.Sum(x => x.PossessionEffiencyDefZone[PossessionZoneType.Defensive, PossessionZoneType.Offensive].Time);
            GainDefCountDefensiveToOffensiveAgainst = againstlist.Sum(x => x.PossessionEffiencyDefZone[PossessionZoneType.Defensive, PossessionZoneType.Offensive].Count);

            //Neu Zone Gain
            GainNeuCountNeutralToOffensiveAgainst = againstlist.Sum(x => x.PossessionEffiencyNeutralZone[PossessionZoneType.Neutral, PossessionZoneType.Offensive].Count);
            GainNeuTimeNeutralToOffensiveAgainst = againstlist.Sum(x => x.PossessionEffiencyNeutralZone[PossessionZoneType.Neutral, PossessionZoneType.Offensive].Time);
            GainNeuThenAttacksAgainst = againstlist.Sum(x => x.PossessionEffiencyNeutralZone[PossessionZoneType.Neutral, PossessionZoneType.Offensive].Count);
            GainNeuThenRegroupsAgainst = againstlist.Sum(x => x.PossessionEffiencyNeutralZone[PossessionZoneType.Neutral, PossessionZoneType.Defensive].Count);
            #endregion 

        }
    }
}
