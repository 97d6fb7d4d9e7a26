/*
 * Models one penalty called against a team: an optional penalized player, its offence, type and
 * category, and an ordered list of minute entries. Each entry holds its setup definition, the
 * player who served it, and start and end times. The statistics overrides route period and
 * whole-game stats to one team routine and one player routine, which add penalty time and count
 * each minute entry by its type. The penalty also adds one display row per minute entry and one
 * store entry. It answers whether a player took part as the penalized player, the cause or a
 * server.
 */
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Statistics.SingleGame.Game.Display;
using RENTELIO.Statistics.SingleGame.Game.Domain.Setup;
using RENTELIO.Statistics.SingleGame.Game.Statistics;
using RENTELIO.Statistics.SingleGame.Game.Store;

namespace RENTELIO.Statistics.SingleGame.Game.Domain.Events
{
    public class Penalty : EventBaseTeam
    {
        #region Properties

        public Player PenalizedPlayer { get; internal set; }
        /// <summary>
        /// A penalty without a penalized player counts as a team penalty.
        /// </summary>
        public bool IsTeamPenalty { get { return (PenalizedPlayer == null); } }
        /// <summary>
        /// True when any minute entry's setup definition is flagged IsGM; HasMatchPenalty does the
        /// same for IsMP. Both are false while Minutes is empty.
        /// </summary>
        public bool OutOfGame { get { return this.Minutes.Any(x => x.Minute.IsGM); } }
        public bool HasMatchPenalty { get { return this.Minutes.Any(x => x.Minute.IsMP); } }
        public Setup.Penalty.Offence Offence { get; internal set; }
        public Setup.Penalty.Type Type { get; internal set; }
        public int? CategoryId { get; internal set; }
        public List<PenaltyMinute> Minutes { get; private set; }
        public string ChargeableOfficial { get; set; }

        public Player CausedBy { get; internal set; }

        #endregion Properties

        public Penalty(Team team, int evid, int period, int time, System.DateTime? createdAt)
                    : base(team, evid, period, time, GameFileEvent.Penalty, createdAt)
        {
            // Starts empty, so a penalty without minutes adds no statistics and no display rows.
            this.Minutes = new List<PenaltyMinute>();
        }

        #region Statistics

        /// <summary>
        /// For each minute entry, adds its PIS to the total and raises the counter for its minute
        /// type; types outside the five cases only add PIS.
        /// </summary>
        private void applyTeamStat(TeamBase stat)
        {
            foreach (RENTELIO.Statistics.SingleGame.Game.Domain.Events.PenaltyMinute pm in this.Minutes)
            {
                stat.IncPIS(pm.Minute.PIS);

                switch (pm.Minute.MinuteType)
                {
                    case GameEnums.PenaltyMinutesType.Minor:
                        stat.IncPMinor();
                        break;

                    case GameEnums.PenaltyMinutesType.Major:
                        stat.IncPMajor();
                        break;

                    case GameEnums.PenaltyMinutesType.P10:
                        stat.IncP10();
                        break;

                    case GameEnums.PenaltyMinutesType.GameMisconduct:
                        stat.IncPGM();
                        break;

                    case GameEnums.PenaltyMinutesType.MatchPenalty:
                        stat.IncPMatch();
                        break;
                }
            }
        }

        /// <summary>
        /// Runs only for the penalized player's stats, so a team penalty changes no player stats.
        /// Unlike the team routine, a game misconduct also counts its offence category, using
        /// category 0 when CategoryId is null.
        /// </summary>
        private void applyPlayerStat(PlayerBase stat)
        {
            if (stat.Player != this.PenalizedPlayer)
                return;

            foreach (RENTELIO.Statistics.SingleGame.Game.Domain.Events.PenaltyMinute pm in this.Minutes)
            {
                stat.IncPIS(pm.Minute.PIS);

                switch (pm.Minute.MinuteType)
                {
                    case GameEnums.PenaltyMinutesType.Minor:
                        stat.IncPMinor();
                        break;

                    case GameEnums.PenaltyMinutesType.Major:
                        stat.IncPMajor();
                        break;

                    case GameEnums.PenaltyMinutesType.P10:
                        stat.IncP10();
                        break;

                    case GameEnums.PenaltyMinutesType.GameMisconduct:
                        stat.IncGMCategory((GameEnums.PenaltyOffenceCategory)(this.CategoryId ?? 0));
                        stat.IncPGM();
                        break;

                    case GameEnums.PenaltyMinutesType.MatchPenalty:
                        stat.IncPMatch();
                        break;
                }
            }
        }

        /// <summary>
        /// Period and whole-game statistics go through the same routines, so both levels always
        /// receive identical counts.
        /// </summary>
        protected override void ApplyPlayerPeriodStatistics(PlayerPeriod playerperiodstat)
        {
            this.applyPlayerStat(playerperiodstat);
        }

        protected override void ApplyPlayerStatistics(Statistics.Player playerstat)
        {
            this.applyPlayerStat(playerstat);
        }

        protected override void ApplyTeamPeriodStatistics(TeamPeriod teamperiodstat)
        {
            this.applyTeamStat(teamperiodstat);
        }

        protected override void ApplyTeamStatistics(Statistics.Team teamstat)
        {
            this.applyTeamStat(teamstat);
        }

        #endregion Statistics

        #region GameManager

        public override void CreateDisplayEvents(DisplayEventList eventlist)
        {
            // One row per minute entry in Sort order, each built from this penalty and that entry.
            foreach (RENTELIO.Statistics.SingleGame.Game.Domain.Events.PenaltyMinute pm in this.Minutes.OrderBy(x => x.Sort))
            {
                eventlist.Add(new DisplayEventPenalty(this, pm));
            }
        }

        public IEnumerable<StoreBase> GetStoreList()
        {
            // A single store entry keyed by the setup's penalty group id.
            return new List<StoreBase>()
            {
                new StorePenalty(this.Game.Setup.PenaltyGroup.Id, this)
            };
        }

        #endregion GameManager

        /// <summary>
        /// A player counts as involved if penalized, named as cause, or serving any minute entry.
        /// </summary>
        internal bool PlayerHasEvent(int playerid)
        {
            if (this.PenalizedPlayer?.Id == playerid)
                return true;
            if (this.CausedBy != null && this.CausedBy.Id == playerid)
                return true;
            if (this.Minutes.Any(x => x.ServedBy != null && x.ServedBy.Id == playerid))
                return true;

            return false;
        }
    }

    /// <summary>
    /// One part of a penalty, defined by a setup minute definition. Sort fixes its place among the
    /// penalty's entries; ServedBy, Starttime and Endtime may stay null.
    /// </summary>
    public class PenaltyMinute
    {
        public int Sort { get; private set; }
        public Setup.Penalty.Minutes Minute { get; private set; }
        public Player ServedBy { get; internal set; }
        public int? Starttime { get; internal set; }
        public int? Endtime { get; internal set; }
        public bool Coincidential { get; internal set; }

        public PenaltyMinute(int sort, Setup.Penalty.Minutes minute)
        {
            this.Sort = sort;
            this.Minute = minute;
        }
    }
}
