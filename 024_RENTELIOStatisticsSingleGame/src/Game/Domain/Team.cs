/*
 * Holds one team's side of a single game: its roster, its officials, per-player and goalkeeper
 * counts, and its event sets (goals, penalties, penalty shots, goalkeeper substitutions and at
 * most one timeout). Events can be found or removed by internal event id or by the external Isa
 * id, and the sets are turned into display entries and store records. ApplyStatistics fills a
 * Statistics.Team in a fixed order: games played, then per-event figures, then copied shot and
 * faceoff counts, then goalkeeper figures, and last the team shot totals. The team shot totals
 * read the Opponent's goalkeeper rows, so Opponent must be set before it runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Statistics.SingleGame.Common.Domain;
using RENTELIO.Statistics.SingleGame.Game.Domain.Events;
using RENTELIO.Statistics.SingleGame.Game.Domain.Helpers.Team;
using RENTELIO.Statistics.SingleGame.Game.Display;
using RENTELIO.Statistics.SingleGame.Game.Statistics;
using RENTELIO.Statistics.SingleGame.Game.Store;

namespace RENTELIO.Statistics.SingleGame.Game.Domain
{
    public class Team : Common.Domain.TeamBase
    {
        public int TournamentTeamId { get; set; }

        /// <summary>
        /// Back-reference set once in the constructor. JerseyColorDisplay, GetGameId,
        /// ApplyStatistics and CreateDisplayEvents all read setup and helpers through it.
        /// </summary>
        internal Game Game { get; private set; }

        public TeamSummary Summary { get; set; }

        public HashSet<PlayerSummary> PlayerSummaries { get; private set; }


        public HashSet<Player> Players { get; private set; }
        public HashSet<TeamOfficial> Officials { get; private set; }


        public string JerseyColor { get; internal set; }


        /// <summary>
        /// Matches JerseyColor against the setup colors by Code and returns that color's Name, or
        /// an empty string when nothing matches. SingleOrDefault throws if two setup colors share
        /// the same code.
        /// </summary>
        public string JerseyColorDisplay
        {
            get
            {
                var color = Game.Setup.Colors.SingleOrDefault(x => x.Code == JerseyColor);

                if (color == null)
                {
                    return string.Empty;
                }

                return color.Name;
            }
        }

        /// <summary>
        /// ApplyStatistics reads the opponent's GoalkeeperInfo through teamstat.Team.Opponent, so a
        /// null here fails there.
        /// </summary>
        public Team Opponent { get; set; }

        internal HashSet<GoalFor> GoalFor { get; private set; }
        internal HashSet<GoalAgainst> GoalAgainst { get; private set; }
        internal HashSet<Penalty> Penalties { get; private set; }
        internal HashSet<PenaltyShotFor> PenaltyShotFor { get; private set; }
        internal HashSet<PenaltyShotAgainst> PenaltyShotAgainst { get; private set; }
        internal HashSet<GKSubstitution> Substitutions { get; private set; }
        /// <summary>
        /// Holds a single timeout, and null means none has been taken. Setting it again replaces
        /// the earlier one.
        /// </summary>
        internal Timeout Timeout { get; set; }
        public bool HasTimeout => Timeout != null;
        /// <summary>
        /// Per-period goalkeeper rows. Their SoGA values feed both goalkeeper and team
        /// shots-on-goal figures.
        /// </summary>
        public HashSet<GoalkeeperInfo> GoalkeeperInfo { get; private set; }

        /// <summary>
        /// Removes only the goalkeeper rows of that period; events recorded in the period are left
        /// in place.
        /// </summary>
        internal void DeletePeriod(int periodnumber)
        {
            GoalkeeperInfo.RemoveWhere(x => x.Period.Number == periodnumber);
        }

        public HashSet<PlayerInfo> PlayerInfo { get; private set; }

        /// <summary>
        /// Helper for determine isaevent specific infos
        /// </summary>
        public Helper Helper { get; private set; }

        /// <summary>
        /// Nessessary for Ado Mapper
        /// (SingleGame Statistics => GameID in GameSummary field)
        /// </summary>
        public int GetGameId()
        {
            return Game.Id;
        }

        /// <summary>
        /// Every set is created empty so the loops and lookups never meet null. Summary and Helper
        /// are built last and receive this, after the sets they may read already exist.
        /// </summary>
        public Team(Game game, int id, GameEnums.HomeGuest type) : base(type)
        {
            Game = game;
            Id = id;
            Players = new HashSet<Player>();
            PlayerSummaries=new HashSet<PlayerSummary>();
            Officials = new HashSet<TeamOfficial>();
            GoalkeeperInfo = new HashSet<GoalkeeperInfo>();
            PlayerInfo = new HashSet<PlayerInfo>();
            GoalFor = new HashSet<GoalFor>();
            GoalAgainst = new HashSet<GoalAgainst>();
            Penalties = new HashSet<Penalty>();
            PenaltyShotFor = new HashSet<PenaltyShotFor>();
            PenaltyShotAgainst = new HashSet<PenaltyShotAgainst>();
            Substitutions = new HashSet<GKSubstitution>();
            Summary = new TeamSummary(this);
            Helper = new Helper(this);
        }

        /// <summary>
        /// The id is removed from both sets, since the caller does not say which side holds it. An
        /// unknown id removes nothing.
        /// </summary>
        internal void DeleteGoal(int eventid)
        {
            GoalFor.RemoveWhere(x => x.EventId == eventid);
            GoalAgainst.RemoveWhere(x => x.EventId == eventid);
        }

        internal void DeletePenalty(int eventid)
        {
            Penalties.RemoveWhere(x => x.EventId == eventid);
        }

        internal void DeletePenaltyShot(int eventid)
        {
            PenaltyShotFor.RemoveWhere(x => x.EventId == eventid);
            PenaltyShotAgainst.RemoveWhere(x => x.EventId == eventid);
        }

        internal void DeleteSubstitution(int eventid)
        {
            Substitutions.RemoveWhere(x => x.EventId == eventid);
        }

        /// <summary>
        /// Clears the timeout only when its id matches; any other id leaves it untouched.
        /// </summary>
        internal void DeleteTimeout(int eventid)
        {
            if (Timeout != null && Timeout.EventId == eventid)
            {
                Timeout = null;
            }
        }

        internal void ApplyStatistics(Statistics.Team teamstat)
        {
            //Calculate Event based statistics

            //Gp for Player with SIP>0
            foreach (var playerstat in teamstat.PlayerStat)
            {
                // A player counts one game played only when IsPlayingInGame is true.
                if (playerstat.Player.IsPlayingInGame)
                {
                    playerstat.IncGP(1);
                }
            }
            // Goal/Assist
            foreach (var goalfor in GoalFor)
            {
                // Each event adds its own share (goals, assists and so on) straight into teamstat.
                goalfor.CalculateStatistics(teamstat);
            }
            //GA
            foreach (var goalagainst in GoalAgainst)
            {
                goalagainst.CalculateStatistics(teamstat);
            }
            //Exclusions
            foreach (var penalty in Penalties)
            {
                penalty.CalculateStatistics(teamstat);
            }
            //PenaltyShotIf
            foreach (var shot in PenaltyShotFor)
            {
                shot.CalculateStatistics(teamstat);
            }
            //PenaltyShotIfOpp
            foreach (var shot in PenaltyShotAgainst)
            {
                shot.CalculateStatistics(teamstat);
            }


            //copy fo and shots only
            foreach (var playerstat in teamstat.PlayerStat)
            {
                // SingleOrDefault throws if two PlayerInfo rows point to the same player. A player
                // with no row keeps whatever shot and faceoff values teamstat already holds.
                var info =
                    PlayerInfo.SingleOrDefault(x => x.Player == playerstat.Player);
                if (info != null)
                {
                    // semi manual coding bec ene for preceeds others
                    playerstat.SetShotsOnGoal(Game.Setup.IntermissionStatistics.ShotsFOByPeriod
                        ? info.PeriodInfos.Sum(x => x.SoG)
                        : info.TotalSoG);

                    playerstat.SetFOWon(Game.Setup.IntermissionStatistics.ShotsFOByPeriod
                        ? info.PeriodInfos.Sum(x => x.FOPos)
                        : info.TotalFOPos);

                    playerstat.SetFOLost(Game.Setup.IntermissionStatistics.ShotsFOByPeriod
                        ? info.PeriodInfos.Sum(x => x.FONeg)
                        : info.TotalFONeg);
                }
            }


            // goalkeeper stats
            foreach (var player in teamstat.PlayerStat.Where(x => x.HasGKStat))
            {
                // Shots against are summed over every period row for this goalkeeper, and seconds
                // in play come from the goalkeeper helper.
                player.GKStat.SetShotsOnGoalAgainst(GoalkeeperInfo.Where(x => x.Player == player.Player).Sum(x => x.SoGA));
                player.GKStat.SecondsInPlay = Helper.Goalkeeper.GetGKSip(player.Player.Id);
                // Once PlayedIn is true it stays true. Otherwise it becomes true when the
                // goalkeeper faced a shot or has seconds in play.
                player.GKStat.PlayedIn = player.GKStat.PlayedIn || player.GKStat.ShotsOnGoalAgainst > 0 || player.GKStat.SecondsInPlay > 0;
                // Every goalkeeper stat in teamstat gets the same value, true only when
                // GoalAgainstEnded is zero.
                player.GKStat.ShutOut = teamstat.GoalAgainstEnded == 0;
                foreach (var pstat in player.PeriodStat)
                {
                    // The same rules as the game totals, limited to the single period that pstat
                    // refers to.
                    pstat.GKStat.SecondsInPlay = Helper.Goalkeeper.GetGKSip(pstat.Player.Id, pstat.Period);
                    pstat.GKStat.SetShotsOnGoalAgainst(
                        GoalkeeperInfo.Where(x => x.Player == player.Player && x.Period.Number == pstat.Period)
                            .Sum(x => x.SoGA));
                    pstat.GKStat.PlayedIn = pstat.GKStat.PlayedIn || pstat.GKStat.ShotsOnGoalAgainst > 0 || pstat.GKStat.SecondsInPlay > 0;
                }
            }

            //Clear goalkeeper for players not playing as goalkeeper (instead we save only totals)
            foreach (var player in teamstat.PlayerStat.Where(x => x.Player.Position == PlayerEnums.Position.GK && x.HasGKStat && !x.GKStat.PlayedIn))
            {
                // Runs after PlayedIn has been settled above. It drops goalkeeper stats for
                // GK-position players who neither faced a shot nor had seconds in play.
                player.ClearGKStat();
            }

            // team stats: shotsongoal  = eng for + sog against Opp
            teamstat.SetShotsOnGoal(teamstat.ENGFor + teamstat.Team.Opponent.GoalkeeperInfo.Sum(x => x.SoGA));
            teamstat.SetShotsOnGoalAgainst(teamstat.ENGAgainst + teamstat.Team.GoalkeeperInfo.Sum(x => x.SoGA));

            foreach (var pstat in teamstat.PeriodStat)
            {
                pstat.SetShotsOnGoal(pstat.ENGFor + teamstat.Team.Opponent.GoalkeeperInfo.Where(x => x.Period.Number == pstat.Period.Number).Sum(x => x.SoGA));
                pstat.SetShotsOnGoalAgainst(pstat.ENGAgainst + teamstat.Team.GoalkeeperInfo.Where(x => x.Period.Number == pstat.Period.Number).Sum(x => x.SoGA));
                // Only ended periods add to the Ended totals. With periods 1 and 2 ended at 10 and
                // 8 shots and period 3 running at 4, ShotsOnGoalEnded grows by 18. The Inc calls
                // add to whatever teamstat already holds.
                if (pstat.Period.IsEnded)
                {
                    pstat.SetShotsOnGoalEnded(pstat.ShotsOnGoal);
                    pstat.SetShotsOnGoalAgainstEnded(pstat.ShotsOnGoalAgainst);
                    teamstat.IncShotsOnGoalEnded(pstat.ShotsOnGoal);
                    teamstat.IncShotsOnGoalAgainstEnded(pstat.ShotsOnGoalAgainst);
                }
            }

            // Team faceoffs are summed over every PlayerInfo row, including rows whose player has
            // no entry in teamstat.PlayerStat.
            foreach (var info in PlayerInfo)
            {
                teamstat.IncFOWon(Game.Setup.IntermissionStatistics.ShotsFOByPeriod
                    ? info.PeriodInfos.Sum(x => x.FOPos)
                    : info.TotalFOPos);
                teamstat.IncFOLost(Game.Setup.IntermissionStatistics.ShotsFOByPeriod
                    ? info.PeriodInfos.Sum(x => x.FONeg)
                    : info.TotalFONeg);
            }
        }


        /// <summary>
        /// Searches the timeout first, then goals for, penalties, penalty shots for and
        /// substitutions, and returns the first hit or null. GoalAgainst and PenaltyShotAgainst are
        /// not searched, and a duplicate id within one set makes SingleOrDefault throw.
        /// </summary>
        internal EventBase GetEventById(int eventid)
        {
            if (Timeout != null && Timeout.EventId == eventid)
            {
                return Timeout;
            }

            var goal = GoalFor.SingleOrDefault(x => x.EventId == eventid);

            if (goal != null) { return goal; }

            var penalty = Penalties.SingleOrDefault(x => x.EventId == eventid);

            if (penalty != null) { return penalty; }

            var penaltyshot = PenaltyShotFor.SingleOrDefault(x => x.EventId == eventid);

            if (penaltyshot != null) { return penaltyshot; }

            var substitution = Substitutions.SingleOrDefault(x => x.EventId == eventid);

            if (substitution != null) { return substitution; }

            return null;
        }

        /// <summary>
        /// Uses the same search order keyed on IsaEventId. Events without an Isa id never match,
        /// because a null int? is not equal to any int.
        /// </summary>
        public EventBase GetEventByIsaEventIdRevision(int isaEventId)
        {
            if (Timeout != null && Timeout.IsaEventId == isaEventId)
            {
                return Timeout;
            }

            var goal = GoalFor.SingleOrDefault(x => x.IsaEventId == isaEventId);

            if (goal != null) { return goal; }

            var penalty = Penalties.SingleOrDefault(x => x.IsaEventId == isaEventId);

            if (penalty != null) { return penalty; }

            var penaltyshot = PenaltyShotFor.SingleOrDefault(x => x.IsaEventId == isaEventId);

            if (penaltyshot != null) { return penaltyshot; }

            var substitution = Substitutions.SingleOrDefault(x => x.IsaEventId == isaEventId);

            if (substitution != null) { return substitution; }

            return null;
        }

        /// <summary>
        /// Builds (IsaEventId, EventId) pairs from the same event kinds that the lookups search,
        /// and skips events with no Isa id. Tuple compares by value, so Distinct drops repeated
        /// pairs.
        /// </summary>
        public List<Tuple<int, int>> GetAllIsaIds()
        {
            var retval = new List<Tuple<int, int>>();

            if (Timeout != null)
            {
                if (Timeout.IsaEventId.HasValue)
                {
                    retval.Add(new Tuple<int, int>(Timeout.IsaEventId.Value, Timeout.EventId));
                }
            }
            retval.AddRange(GoalFor.Where(x=>x.IsaEventId.HasValue).Select(x=>new Tuple<int, int>(x.IsaEventId.Value, x.EventId)));
            retval.AddRange(Penalties.Where(x => x.IsaEventId.HasValue).Select(x => new Tuple<int, int>(x.IsaEventId.Value, x.EventId)));
            retval.AddRange(PenaltyShotFor.Where(x => x.IsaEventId.HasValue).Select(x => new Tuple<int, int>(x.IsaEventId.Value, x.EventId)));
            retval.AddRange(Substitutions.Where(x => x.IsaEventId.HasValue).Select(x => new Tuple<int, int>(x.IsaEventId.Value, x.EventId)));
            return retval.Distinct().ToList();
        }

        internal void CreateDisplayEvents(DisplayEventList eventlist)
        {
            // Display entries come from all event sets and the timeout, and each event decides for
            // itself what it adds to the list.
            foreach (var goalfor in GoalFor)
            {
                goalfor.CreateDisplayEvents(eventlist);
            }
            foreach (var goalagainst in GoalAgainst)
            {
                goalagainst.CreateDisplayEvents(eventlist);
            }
            foreach (var penalty in Penalties)
            {
                penalty.CreateDisplayEvents(eventlist);
            }
            foreach (var shot in PenaltyShotFor)
            {
                shot.CreateDisplayEvents(eventlist);
            }
            foreach (var shot in PenaltyShotAgainst)
            {
                shot.CreateDisplayEvents(eventlist);
            }
            if (Timeout != null)
            {
                Timeout.CreateDisplayEvents(eventlist);
            }

            // Goalkeeper in and out entries come from the helper's substitution view, not from the
            // Substitutions set. Periods that are unknown or not yet started are skipped.
            foreach (var gkSubstitution in Helper.Goalkeeper.GetSubstHelper())
            {
                var period = Game.Helper.Period.GetPeriodOrNull(gkSubstitution.PeriodNumber);
                if (period != null && period.Status != GameEnums.PeriodStatus.NotStarted)
                {
                    if (gkSubstitution.GKIn != null)
                    {
                        // One substitution can yield two entries, an in and an out, and each
                        // carries its time within the period derived from TotalTime.
                        eventlist.Add(new DisplayEventGKIn(gkSubstitution.GKIn,gkSubstitution.EventId, gkSubstitution.PeriodNumber, gkSubstitution.TotalTime, Game.Helper.Time.TimeInPeriod(gkSubstitution.PeriodNumber, gkSubstitution.TotalTime), gkSubstitution.CreatedAt));
                    }
                    if (gkSubstitution.GKOut != null)
                    {
                        eventlist.Add(new DisplayEventGKOut(gkSubstitution.GKOut, gkSubstitution.EventId,gkSubstitution.PeriodNumber, gkSubstitution.TotalTime, Game.Helper.Time.TimeInPeriod(gkSubstitution.PeriodNumber, gkSubstitution.TotalTime), gkSubstitution.CreatedAt, gkSubstitution.IsGameGkOut));
                    }
                }
            }
        }

        /// <summary>
        /// Collects store records from goals for and against, penalties, penalty shots for and the
        /// timeout. PenaltyShotAgainst and Substitutions add nothing here.
        /// </summary>
        internal IEnumerable<StoreBase> GetStoreEvents()
        {
            var storelist = new List<StoreBase>();
            foreach (var goalfor in GoalFor)
            {
                storelist.AddRange(goalfor.GetStoreList());
            }
            foreach (var goalagainst in GoalAgainst)
            {
                storelist.AddRange(goalagainst.GetStoreList());
            }
            foreach (var penalty in Penalties)
            {
                storelist.AddRange(penalty.GetStoreList());
            }
            foreach (var shot in PenaltyShotFor)
            {
                storelist.AddRange(shot.GetStoreList());
            }

            if (Timeout != null)
            {
                storelist.AddRange(Timeout.GetStoreList());
            }
            return storelist;
        }
    }
}
