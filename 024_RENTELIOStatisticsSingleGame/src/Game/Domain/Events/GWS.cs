/*
 * Models a game-winning shootout as a set of shots keyed by Sort and derives its outcome and
 * statistics from them. Winner is recomputed on every read: checkIfDecided counts each side's
 * shots and goals and hands them, with the configured shootout length, to GWSInfo, so adding a
 * shot changes the result at once. GetDecisiveGoal builds on Winner, and ApplyStatistics,
 * CreateDisplayEvents and GetLoosingGKOrNull build on that. ApplyStatistics works on one team
 * statistic object per call and throws ValidationException when an expected player, goalkeeper or
 * period statistic is missing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Statistics.SingleGame.Common.Domain;
using RENTELIO.Statistics.SingleGame.Game.Display;
using RENTELIO.Statistics.SingleGame.Game.Statistics;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Statistics.SingleGame.Game.Domain.Events
{

    /// <summary>
    /// One shootout attempt. Equality and hash code use only Sort, so a HashSet holds at most one
    /// shot per Sort value and ignores a later Add with the same number even if its other fields
    /// differ.
    /// </summary>
    public class GWSShot : IEquatable<GWSShot>
    {
        public int? IsaEventId { get; internal set; }
        public int? IsaRevisionId { get; internal set; }

        /// <summary>
        /// Position of the attempt in the shootout; every lookup below that needs "latest" or "in
        /// order" sorts by it.
        /// </summary>
        public int Sort { get; }

        public Team Team { get; internal set; }
        public Player Shooter { get; internal set; }
        public Player Goalie { get; internal set; }
        public bool Scored { get; internal set; }

        public GWSShot(int sort)
        {
            this.Sort = sort;
        }

        public bool Equals(GWSShot other)
        {
            return this.Sort.Equals(other.Sort);
        }

        public override int GetHashCode()
        {
            return this.Sort.GetHashCode();
        }


    }



    public class GWS : EventBase
    {
        public HashSet<GWSShot> Shots { get; }

        public GWS(Game game, int evid, int period, int timeinperiod, DateTime? createdAt) : base(game, evid, period, timeinperiod, GameFileEvent.GWS, createdAt)
        {
            this.Shots = new HashSet<GWSShot>();
        }


        public bool IsDecided => this.Winner != null;
        public Team Winner => this.checkIfDecided();


        /// <summary>
        /// Reports the winner as if a shot with these values were added, leaving Shots unchanged
        /// because checkIfDecided works on a copy. If a shot with this sort already exists, the
        /// copy keeps the existing shot and these values are ignored. Shooter and goalie stay null
        /// since only team and Scored are counted.
        /// </summary>
        public Team SimulateIsDecided(int sort, int teamid, bool scored)
        {

            var shot = new GWSShot(sort);
            shot.Team = this.Game.Helper.GetTeamById(teamid);
            shot.Scored = scored;
            return this.checkIfDecided(shot);
        }

        /// <summary>
        /// Creates new shot objects, but Game, Team and Player references are shared, so changing
        /// the clone's shot set or shot fields leaves this instance as it was.
        /// </summary>
        internal GWS Clone()
        {

            var gws = new GWS(this.Game, this.EventId, this.PeriodNumber, this.TimeInPeriod, this.CreatedAt);
            foreach (var shot in this.Shots)
            {
                var newshot = new GWSShot(shot.Sort);
                newshot.Team = shot.Team;
                newshot.Shooter = shot.Shooter;
                newshot.Goalie = shot.Goalie;
                newshot.Scored = shot.Scored;
                newshot.IsaEventId = shot.IsaEventId;
                newshot.IsaRevisionId = shot.IsaRevisionId;
                gws.Shots.Add(newshot);
            }

            return gws;
        }


        /// <summary>
        /// Tries three sources in turn: the goalie facing this team's highest-sorted shot against,
        /// then the goalie of the team's substitution with the largest TotalTime, then the first
        /// starting player with position GK or 0; null if none match.
        /// </summary>
        public Player CurrentGoalkeeper(Team team)
        {
            var gwsshot = this.Shots.Where(x => x.Goalie.Team == team).OrderByDescending(x => x.Sort).FirstOrDefault();
            if (gwsshot != null)
                return gwsshot.Goalie;

            var gksubst = team.Substitutions.Where(x => x.Goalie != null).OrderByDescending(x => x.TotalTime).FirstOrDefault();
            if (gksubst != null)
                return gksubst.Goalie;

            return team.Players.Where(x => (x.Position == 0 || x.Position == PlayerEnums.Position.GK) && x.Starting).FirstOrDefault();
        }

        public Player GetLoosingGKOrNull()
        {
            var dgoal = this.GetDecisiveGoal();
            if (dgoal == null)
                return null;
            return dgoal.Goalie;
        }


        /// <summary>
        /// Highest Sort is the most recent attempt; null when no shots exist.
        /// </summary>
        public GWSShot GetLastShot()
        {
            if (this.Shots == null || !this.Shots.Any())
                return null;
            return this.Shots.OrderByDescending(x => x.Sort).FirstOrDefault();
        }

        /// <summary>
        /// Only the decisive goal is displayed; misses and other goals are not, and nothing is
        /// added while undecided.
        /// </summary>
        public override void CreateDisplayEvents(DisplayEventList eventlist)
        {
            var goal = this.GetDecisiveGoal();
            if (goal == null)
                return;
            eventlist.Add(new DisplayEventGoal(this, goal));

        }

        /// <summary>
        /// Shot counters are applied for every shot even while undecided. The shootout goal is
        /// credited only once both a winner and a decisive goal exist. A team that is neither
        /// winner nor its opponent gets only shot counters.
        /// </summary>
        internal void ApplyStatistics(Statistics.Team teamstat)
        {
            applyShotsStat(teamstat);

            var winner = this.Winner;
            if (winner == null)
                return;

    
            var goal = this.GetDecisiveGoal();
            if (goal == null)
                return;

            if (teamstat.Team == winner)
            {
                this.applyWinnerStat(teamstat, goal);
            }
            else if (teamstat.Team == winner.Opponent)
            {
                this.applyLooserStat(teamstat, goal);
            }
        }

        /// <summary>
        /// Shots by this team credit the shooter with a scored or missed attempt; shots by the
        /// other side credit this team's goalie with one scored or missed against.
        /// </summary>
        private void applyShotsStat(Statistics.Team teamstat)
        {
            foreach (var shot in this.Shots)
            {
                if (shot.Team.Id == teamstat.Team.Id)
                {
                    this.applyShooterStat(teamstat, shot);
                    continue;
                }else
                {
                    this.applyGKStat(teamstat, shot);
                }
            }
        }

        private void applyShooterStat(Statistics.Team teamstat, GWSShot shot)
        {
            var ps = teamstat.PlayerStat.SingleOrDefault(x => x.Player == shot.Shooter);
            if (ps == null)
                throw new ValidationException("Missing Shooter stat for GWS");

            if (shot.Scored)
            {
                ps.IncGWSG(1);
            }
            else
            {
                ps.IncGWSM(1);
            }

        }

        /// <summary>
        /// The goalie is matched by jersey number among goalkeepers rather than by reference;
        /// SingleOrDefault throws if two goalkeepers share that number.
        /// </summary>
        private void applyGKStat(Statistics.Team teamstat, GWSShot shot)
        {
            var pgks = teamstat.PlayerStat.SingleOrDefault(x => x.Player.Jerseynumber == shot.Goalie.Jerseynumber && x.Player.IsGK);
            if (pgks == null || !pgks.HasGKStat)
                throw new ValidationException("Missing GK stat for GWS");
            if (shot.Scored)
            {
                pgks.GKStat.IncGWSScoredAgainst(1);
            }
            else
            {
                pgks.GKStat.IncGWSMissedAgainst(1);
            }
        }




        /// <summary>
        /// The shootout adds one goal for the team in game and GWS-period totals, and one goal plus
        /// a GWS win for the decisive shooter, whose period row is found by the GWS period number.
        /// Ended counters move only once the period is marked ended.
        /// </summary>
        private void applyWinnerStat(Statistics.Team teamstat, GWSShot goal)
        {
            var tpgws = teamstat.PeriodStat.SingleOrDefault(x => x.Period.Type == GameEnums.PeriodType.GWS);
            if (tpgws == null)
                throw new ValidationException("Missing PeriodStat for GWS");

            teamstat.IncGoalFor();
            tpgws.IncGoalFor();

            if (this.Period.IsEnded) 
            {
                teamstat.IncGoalForEnded();
                tpgws.IncGoalForEnded();
            }

            var ps = teamstat.PlayerStat.SingleOrDefault(x => x.Player == goal.Shooter);
            if (ps == null)
                throw new ValidationException("Missing Shooter stat for GWS");
            var pps = ps.PeriodStat.SingleOrDefault(x => x.Period == tpgws.Period.Number);
            if (pps == null)
                throw new ValidationException("Missing Shooter Period Stat for GWS");

            ps.IncGoals(1);
            ps.IncGWS();
            pps.IncGoals(1);
        }

        /// <summary>
        /// Mirror of the winner side: one goal against for team and GWS period, and for the goalie
        /// who faced the decisive goal a goal against and a GWS goal against in both totals,
        /// marking him as having played.
        /// </summary>
        private void applyLooserStat(Statistics.Team teamstat, GWSShot goal)
        {
            var tpgws = teamstat.PeriodStat.SingleOrDefault(x => x.Period.Type == GameEnums.PeriodType.GWS);
            if (tpgws == null)
                throw new ValidationException("Missing PeriodStat for GWS");

            teamstat.IncGoalAgainst();
            tpgws.IncGoalAgainst();

            if (this.Period.IsEnded) { 
                teamstat.IncGoalAgainstEnded();
                tpgws.IncGoalAgainstEnded();
            }

            var ps = teamstat.PlayerStat.SingleOrDefault(x => x.Player == goal.Goalie);
            if (ps == null)
                throw new ValidationException("Missing Goalie stat for GWS");
            var pps = ps.PeriodStat.SingleOrDefault(x => x.Period == tpgws.Period.Number);
            if (pps == null)
                throw new ValidationException("Missing Goalie Period Stat for GWS");

            if (!ps.HasGKStat || !pps.HasGKStat)
                throw new ValidationException("Missing GKStat for GWS");

            ps.GKStat.IncGoalAgainst(1);
            ps.GKStat.IncGWSGoalAgainst();
            ps.GKStat.PlayedIn = true;
            pps.GKStat.IncGoalAgainst(1);
            pps.GKStat.IncGWSGoalAgainst();
            pps.GKStat.PlayedIn = true;

        }



        /// <summary>
        /// A result from GWSInfo that is not a Team becomes null, meaning undecided.
        /// </summary>
        private Team checkIfDecided(GWSShot shot = null)
        {
            var dshots = new HashSet<GWSShot>(this.Shots);
            if (shot != null)
                dshots.Add(shot);
            var gwsinfo = new GWSInfo()
            {
                GWSCount = Game.Setup.Periods.GWS.Count,
                HomeTotal = dshots.Count(x => x.Team == Game.HomeTeam),
                HomeGoals = dshots.Count(x => x.Team == Game.HomeTeam && x.Scored),
                GuestTotal = dshots.Count(x => x.Team == Game.GuestTeam),
                GuestGoals = dshots.Count(x => x.Team == Game.GuestTeam && x.Scored)
            };
            return gwsinfo.CheckIfDecided(Game.HomeTeam, Game.GuestTeam) as Team;
        }

        //Returns last goal to winner, which ends the shootout
        public GWSShot GetDecisiveGoal()
        {
            // Skips as many of the winner's goals, in Sort order, as the opponent scored, giving
            // the goal that put the winner ahead for good. Example: opponent 2 goals, winner goals
            // at sorts 1, 4, 6; cgoals is 3, Skip(2) yields sort 6.
            var winner = this.Winner;
            if (winner == null)
                return null;
            var cgoals = this.Shots.Count(x => x.Scored && x.Team == winner.Opponent) + 1;
            return this.Shots.Where(x => x.Scored && x.Team == winner).OrderBy(x => x.Sort).Skip(cgoals - 1).FirstOrDefault();
        }


        /// <summary>
        /// The running score is counted inside Select while shots run in ascending Sort;
        /// OrderByDescending reads the whole sequence first, so each row shows the score after its
        /// shot. Example: home scores at 1, guest misses at 2, guest scores at 3 gives 1 - 0, 1 -
        /// 0, 1 - 1, returned as 3, 2, 1.
        /// </summary>
        public List<GWSDisplay> GetGWSDisplay()
        {
            var homegoals = 0;
            var guestgoals = 0;
            return this.Shots.OrderBy(x => x.Sort).Select(x => convertGWSShotDisplay(x, x.Scored && x.Team.IsHome ? ++homegoals : homegoals, x.Scored && x.Team.IsGuest ? ++guestgoals : guestgoals)).OrderByDescending(x => x.Sort).ToList();
        }

        private GWSDisplay convertGWSShotDisplay(GWSShot shot, int homegoals, int guestgoals)
        {
            if (shot == null)
            {
                return null;
            }
            else
            {
                return new GWSDisplay()
                {
                    Goalie = shot.Goalie,
                    Scored = shot.Scored ? "x" : string.Empty,
                    Shooter = shot.Shooter,
                    Sort = shot.Sort,
                    Score = string.Format("{0} - {1}", homegoals, guestgoals),
                    Team = shot.Team
                };
            }
        }



        /// <summary>
        /// One row of the shootout table; Score is the running home - guest text and Scored is "x"
        /// or empty.
        /// </summary>
        public class GWSDisplay
        {
            public int Sort { get; internal set; }
            public string Score { get; internal set; }
            public Team Team { get; internal set; }
            public Player Shooter { get; internal set; }
            public Player Goalie { get; internal set; }

            public string Scored { get; internal set; }
        }

    }
}
