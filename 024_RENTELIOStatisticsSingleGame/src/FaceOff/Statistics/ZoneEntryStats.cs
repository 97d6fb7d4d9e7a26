/*
 * Counts zone entries by type, and the entries that led to goals, for the team (For) and its
 * opponent (Against). ApplyStats adds values queried from two ZoneEntryTeamStatistics objects, one
 * per side, for a given period number. The Total properties derive controlled and uncontrolled
 * sums from those counts. Because ApplyStats accumulates, it can be called once per period to
 * build a game total. When the game setup has no zone entry types, every value stays zero.
 */
using RENTELIO.Base.Enums;
using RENTELIO.Statistics.SingleGame.FaceOff.Statistics.ZoneEntries;

namespace RENTELIO.Statistics.SingleGame.FaceOff.Statistics
{
    public class ZoneEntryStats
    {
        private GameEnums.HomeGuest Team;

        /// <summary>
        /// Set from the game setup; when false, ApplyStats ignores its input entirely.
        /// </summary>
        private bool HasZoneEntries;

        public ZoneEntryStats(GameEnums.HomeGuest team, bool hasZoneEntries)
        {
            Team = team;
            HasZoneEntries = hasZoneEntries;
        }

        #region For
        /// <summary>
        /// Face-off entries are counted on their own and belong to neither the controlled nor the
        /// uncontrolled total.
        /// </summary>
        public int FaceOffEntryFor { get; set; }
        public int SkatingFor { get; set; }
        public int DumpInFor { get; set; }
        public int PassFor { get; set; }
        public int ShotFor { get; set; }
        /// <summary>
        /// Controlled entries are skating plus pass: Skating 4 and Pass 3 give 7, while DumpIn 5
        /// and Shot 1 give an uncontrolled total of 6, and any face-off entries stay outside both.
        /// </summary>
        public int TotalControlledFor {
            get { return this.SkatingFor + this.PassFor; }
        }
        public int TotalUncontrolledFor {
            get { return this.DumpInFor + this.ShotFor; }
        }
        /// <summary>
        /// Goal totals split the same way as the entry totals, leaving FaceOffEntryGoalsFor out.
        /// </summary>
        public int TotalControlledGoalsFor
        {
            get { return this.SkatingGoalsFor + this.PassGoalsFor; }
        }
        public int TotalUncontrolledGoalsFor
        {
            get { return this.DumpInGoalsFor + this.ShotGoalsFor; }
        }
        public int SkatingGoalsFor { get; set; }
        public int DumpInGoalsFor { get; set; }
        public int PassGoalsFor { get; set; }
        public int ShotGoalsFor { get; set; }
        public int FaceOffEntryGoalsFor { get; set; }
        #endregion 

        #region Against
        /// <summary>
        /// Against values mirror the For ones and come only from the tsAgainst argument.
        /// </summary>
        public int SkatingGoalsAgainst { get; set; }
        public int DumpInGoalsAgainst { get; set; }
        public int PassGoalsAgainst { get; set; }
        public int ShotGoalsAgainst { get; set; }
        public int FaceOffEntryGoalsAgainst { get; set; }
        public int FaceOffEntryAgainst { get; set; }
        public int SkatingAgainst { get; set; }
        public int DumpInAgainst { get; set; }
        public int PassAgainst { get; set; }
        public int ShotAgainst { get; set; }
        /// <summary>
        /// The same split as TotalControlledFor, applied to the opponent's entries.
        /// </summary>
        public int TotalControlledAgainst
        {
            get { return this.SkatingAgainst + this.PassAgainst; }
        }
        public int TotalUncontrolledAgainst
        {
            get { return this.DumpInAgainst + this.ShotAgainst; }
        }
        public int TotalControlledGoalsAgainst
        {
            get { return this.SkatingGoalsAgainst + this.PassGoalsAgainst; }
        }
        public int TotalUncontrolledGoalsAgainst
        {
            get { return this.DumpInGoalsAgainst + this.ShotGoalsAgainst; }
        }
        #endregion 

        /// <summary>
        /// Adds with +=, so calling it twice for the same period doubles every count. periodNo is
        /// passed unchanged to every query, and its null default is forwarded as null.
        /// </summary>
        public void ApplyStats(ZoneEntryTeamStatistics tsFor, ZoneEntryTeamStatistics tsAgainst, int? periodNo = null)
        {
            // The return happens before either argument is touched, so null statistics objects
            // cause no error only in this case.
            if (!HasZoneEntries)
                return;

            //For 
            FaceOffEntryGoalsFor += tsFor.TotalSequencesWithGoalsByPeriodAndType(periodNo, GameEnums.ZoneEntryType.Faceoff);
            SkatingGoalsFor += tsFor.TotalSequencesWithGoalsByPeriodAndType(periodNo, GameEnums.ZoneEntryType.Skating);
            DumpInGoalsFor += tsFor.TotalSequencesWithGoalsByPeriodAndType(periodNo, GameEnums.ZoneEntryType.DumpIn);
            PassGoalsFor += tsFor.TotalSequencesWithGoalsByPeriodAndType(periodNo, GameEnums.ZoneEntryType.Pass);
            ShotGoalsFor += tsFor.TotalSequencesWithGoalsByPeriodAndType(periodNo, GameEnums.ZoneEntryType.Shot);

            //Against 
            FaceOffEntryGoalsAgainst += tsAgainst.TotalSequencesWithGoalsByPeriodAndType(periodNo, GameEnums.ZoneEntryType.Faceoff);
            SkatingGoalsAgainst += tsAgainst.TotalSequencesWithGoalsByPeriodAndType(periodNo, GameEnums.ZoneEntryType.Skating);
            DumpInGoalsAgainst += tsAgainst.TotalSequencesWithGoalsByPeriodAndType(periodNo, GameEnums.ZoneEntryType.DumpIn);
            PassGoalsAgainst += tsAgainst.TotalSequencesWithGoalsByPeriodAndType(periodNo, GameEnums.ZoneEntryType.Pass);
            ShotGoalsAgainst += tsAgainst.TotalSequencesWithGoalsByPeriodAndType(periodNo, GameEnums.ZoneEntryType.Shot);

            //For 
            FaceOffEntryFor += tsFor.TotalSequencesByPeriodAndType(periodNo, GameEnums.ZoneEntryType.Faceoff);
            // Entry counts use TotalSequencesByPeriodAndType with the same five types as the goal
            // queries above, so each goal value has a matching entry value.
            SkatingFor += tsFor.TotalSequencesByPeriodAndType(periodNo, GameEnums.ZoneEntryType.Skating);
            DumpInFor += tsFor.TotalSequencesByPeriodAndType(periodNo, GameEnums.ZoneEntryType.DumpIn);
            PassFor += tsFor.TotalSequencesByPeriodAndType(periodNo, GameEnums.ZoneEntryType.Pass);
            ShotFor += tsFor.TotalSequencesByPeriodAndType(periodNo, GameEnums.ZoneEntryType.Shot);

            //Against  
            FaceOffEntryAgainst += tsAgainst.TotalSequencesByPeriodAndType(periodNo, GameEnums.ZoneEntryType.Faceoff);
            SkatingAgainst += tsAgainst.TotalSequencesByPeriodAndType(periodNo, GameEnums.ZoneEntryType.Skating);    
            DumpInAgainst += tsAgainst.TotalSequencesByPeriodAndType(periodNo, GameEnums.ZoneEntryType.DumpIn);
            PassAgainst += tsAgainst.TotalSequencesByPeriodAndType(periodNo, GameEnums.ZoneEntryType.Pass);
            ShotAgainst += tsAgainst.TotalSequencesByPeriodAndType(periodNo, GameEnums.ZoneEntryType.Shot);
        }
    }
}
