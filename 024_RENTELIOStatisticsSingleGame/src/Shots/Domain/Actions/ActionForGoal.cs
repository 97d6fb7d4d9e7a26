/*
 * Models a goal as a For/Against pair linked through Opposite. The scoring side carries the
 * scorer, shot details and causing situation; the conceding side carries the goalkeeper jersey and
 * opponent goals. In a GWS period the For side counts only GWS shots on goal and GWS goals for the
 * team, and the Against side's only effect is on goalkeeper stats. Otherwise goals and shots on
 * goal are counted for team, period and scorer, and PP1 and PP2 goals also count as power-play
 * goals. Both sides feed their team's extended stats from the scoring side's CausingSituation,
 * whose ids 1 to 3 pick a situation-type, forechecking or off-zone counter.
 */
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Common.Domain.Setup;
using RENTELIO.Statistics.SingleGame.Shots.Statistics;

namespace RENTELIO.Statistics.SingleGame.Shots.Domain.Actions
{
    public class ActionGoalFor : ActionBase
    {
        public ActionGoalFor(Team team, int evid, int period) : base(GameEnums.ActionType.G, team, evid, period)
        {
        }

        public Position PassPosition { get; internal set; }
        public Position PuckPosition { get; internal set; }
        public GoalkeeperPosition GKPosition { get; internal set; }
        public CausingSituation CausingSituation { get; internal set; }
        public SituationType SituationType { get; internal set; }
        public GoalShotType ShotType { get; internal set; }

        public int ScorerJersey { get; internal set; }

        public Player ScorerOrNull
        {
            get { return this.Team.Players.SingleOrDefault(x => x.Jerseynumber == this.ScorerJersey); }
        }

        public ActionGoalAgainst Opposite { get; internal set; }

        protected override void ApplyTeamStat(TeamBase stat)
        {
            // Example: a goal in a GWS period adds GWSSOG+1 and GWSG+1, then returns before the
            // GoalFor, ShotsOnGoal and power-play counts.
            if (this.Period.Type == GameEnums.PeriodType.GWS)
            {
                stat.IncGWSSOG(1);
                stat.IncGWSG(1);
                return;
            }
            stat.IncGoalFor();
            stat.IncShotsOnGoal(1);

            // Both PP1 and PP2 count as power-play goals here.
            if (this.GameSituation == GameEnums.GameSituation.PP1 || this.GameSituation == GameEnums.GameSituation.PP2)
            {
                stat.IncPPSOG(1);
                stat.IncPPG(1);
            }
        }

        protected override void ApplyExtendedTeamStat(TeamExtended stat)
        {
            // Goals without a resolved causing situation, or in a GWS period, add nothing to
            // extended stats.
            if (this.CausingSituation == null) return;
            if (this.IsGWS) return;
            this.CausingSituation.ApplyCausingSituationStat(this.SituationType, stat);
        }

        protected override void ApplyPlayerStatistics(PlayerBase playerstat)
        {
            // The jersey filter runs first, so only the scorer is checked for GWS and credited
            // with a shot on goal and a goal.
            if (playerstat.Player.Jerseynumber != this.ScorerJersey) return;
            if (this.Period.Type == GameEnums.PeriodType.GWS) return;

            playerstat.IncShotsOnGoal();
            playerstat.IncGoals();
        }

        internal override bool PlayerHasEvent(int playerjersey)
        {
            return this.ScorerJersey == playerjersey;
        }
    }

    public class ActionGoalAgainst : ActionBase
    {
        public ActionGoalAgainst(Team team, int evid, int period) : base(GameEnums.ActionType.G, team, evid, period)
        {
        }

        public int GoalsFor { get; internal set; }
        public int? GoalKeeperJersey { get; internal set; }

        public Player GoalKeeperOrNull
        {
            get
            {
                if (this.GoalKeeperJersey == null) return null;
                return this.Team.Players.SingleOrDefault(x => x.Jerseynumber == this.GoalKeeperJersey.Value);
            }
        }

        public ActionGoalFor Opposite { get; internal set; }

        /// <summary>
        /// Together with the For side, each regular goal counts one shot on goal for each team.
        /// </summary>
        protected override void ApplyTeamStat(TeamBase stat)
        {
            if (this.Period.Type == GameEnums.PeriodType.GWS) return;
            stat.IncGoalAgainst();
            stat.IncShotsOnGoalAgainst(1);
        }

        protected override void ApplyExtendedTeamStat(TeamExtended stat)
        {
            // Opposite may be unset, and then the conceding team's extended stats stay unchanged;
            // otherwise the scoring side's situation is applied to this team's TeamExtended, so
            // both teams record the same situation.
            if (this.Opposite == null) return;
            if (this.Opposite.CausingSituation == null) return;
            if (this.IsGWS) return;
            this.Opposite.CausingSituation.ApplyCausingSituationStat(this.Opposite.SituationType, stat);
        }

        protected override void ApplyPlayerStatistics(PlayerBase playerstat)
        {
            // Only players with goalkeeper stats qualify, and there is no GWS check, so goals in a
            // GWS period still count against the goalkeeper.
            if (!playerstat.HasGKStat) return;
            if (playerstat.Player.Jerseynumber != this.GoalKeeperJersey) return;

            playerstat.GKStat.IncGoalAgainst();
            playerstat.GKStat.IncShotsOnGoalAgainst();

            // Situations other than EQ, PP1 and PP2 raise the goalkeeper's totals but neither
            // split.
            if (this.GameSituation == GameEnums.GameSituation.EQ)
            {
                playerstat.GKStat.IncEQGoalsAgainst(1);
            }
            else if (this.GameSituation == GameEnums.GameSituation.PP1 || this.GameSituation == GameEnums.GameSituation.PP2)
            {
                playerstat.GKStat.IncPPGoalsAgainst(1);
            }
        }

        internal override bool PlayerHasEvent(int playerjersey)
        {
            return false;
        }
    }

    public static class ActionGoalExtensions
    {
        public static ActionGoalFor ParseGoalFor(this ActionGoalFor action, XElement element)
        {
            XElement passNode = element.Element("PassPosition");
            // Pass, puck and goalkeeper positions are optional; a missing element leaves the
            // property null.
            if (passNode != null) action.PassPosition = new Position().ParsePosition(passNode);

            XElement puckNode = element.Element("PuckGoalPosition");
            if (puckNode != null) action.PuckPosition = new Position().ParsePosition(puckNode);

            XElement gkNode = element.Element("GKPosition");
            if (gkNode != null) action.GKPosition = new GoalkeeperPosition().ParseGKPosition(gkNode);

            XElement stnode = element.Element("GoalShotType");
            if (stnode != null)
            {
                // Lookup by Id: an unknown or missing Id leaves ShotType null, and SingleOrDefault
                // throws if the setup lists the Id twice.
                action.ShotType = action.Team.Game.Setup.GoalShotTypes.Types.SingleOrDefault(x => x.Id == stnode.ReadAIntNull("Id"));
            }

            XElement csnode = element.Element("CausingSituation");
            if (csnode != null)
            {
                action.CausingSituation = action.Team.Game.Setup.CausingSituations.Situations.SingleOrDefault(x => x.Id == csnode.ReadAIntNull("Id"));

                // SituationType is read only for situations that declare types; otherwise it stays
                // null.
                if (action.CausingSituation != null && action.CausingSituation.HasTypes)
                {
                    action.SituationType = action.CausingSituation.Types.SingleOrDefault(x => x.Id == csnode.ReadAIntNull("Type"));
                }
            }

            // The scorer jersey is read with the non-nullable reader, and the shared fields are
            // filled last.
            action.ScorerJersey = element.ReadAInt("PlayerJersey");
            action.ParseAction(element);

            return action;
        }

        internal static void ApplyCausingSituationStat(this CausingSituation st, SituationType stype, TeamExtended stat)
        {
            // Id 1 counts by the goal's SituationType, ids 2 and 3 increment fixed counters, and
            // any other id is ignored.
            switch (st.Id)
            {
                case 1:
                    ApplySituationTypeAgainstStat(stat, stype);
                    break;
                case 2:
                    stat.IncGoalsByForchecking();
                    break;
                case 3:
                    stat.IncGoalsByOffZonePlay();
                    break;
                default:
                    break;
            }
        }

        private static void ApplySituationTypeAgainstStat(TeamExtended stat, SituationType type)
        {
            if (type == null) return;
            // The setup type's Id is cast straight to the enum, so setup ids must line up with
            // GameEnums.SituationType values.
            stat.IncType((GameEnums.SituationType)type.Id);
        }

        public static ActionGoalAgainst ParseGoalAgainst(this ActionGoalAgainst action, XElement element)
        {
            action.GoalKeeperJersey = element.ReadAIntNull("OpponentJersey");
            action.ParseAction(element);
            // GoalsFor comes from the OpponentGoals attribute and is read after the shared fields.
            action.GoalsFor = element.ReadAInt("OpponentGoals");
            return action;
        }


        public static GoalkeeperPosition ParseGKPosition(this GoalkeeperPosition pos, XElement element)
        {
            pos.XInt = element.ReadAInt("X");
            pos.ZInt = element.ReadAInt("Z");
            // Show defaults to true when absent; Style and Angle are read with the non-nullable
            // enum reader.
            pos.Show = element.ReadABoolNull("Show") ?? true;
            pos.Style = element.ReadAEnum<GoalkeeperStyle>("Style");
            pos.Angle = element.ReadAEnum<GoalkeeperAngle>("Angle");

            return pos;
        }
    }
}
