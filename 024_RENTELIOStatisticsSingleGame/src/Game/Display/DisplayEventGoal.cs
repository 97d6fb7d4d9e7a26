/*
 * Turns a scored goal into a display-list entry, with one constructor for each source: a GoalFor
 * event, a scored penalty shot, or a GWS event with one of its shots. Each constructor fills the
 * scorer, the goalkeeper who conceded and the positive and negative participant lists; only the
 * GoalFor form copies assists and the ENG, awarded and delayed flags. The running score and the
 * GWG/GTG flags are not set by any constructor but later through SetResult, so GoalNumber and
 * ResultDisplay read 0 until then. The Display properties format these fields as text.
 */
using System.Linq;
using static RENTELIO.Base.Enums.GameEnums;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Game.Domain;
using RENTELIO.Statistics.SingleGame.Game.Domain.Events;

namespace RENTELIO.Statistics.SingleGame.Game.Display
{
    public class DisplayEventGoal : DisplayEventBase
    {
        public override DisplayEventType Type => DisplayEventType.Goal;

        public GameSituation GameSituation { get; internal set; }
        public Player Scorer { get; internal set; }
        public Player Assist1 { get; internal set; }
        public Player Assist2 { get; internal set; }
        public Player Goalkeeper { get; internal set; }

        public bool IsENG { get; internal set; }
        public bool IsAwarded { get; internal set; }
        public bool IsDelayed { get; private set; }
        public System.Collections.Generic.List<Player> PositivePart { get; private set; }
        public System.Collections.Generic.List<Player> NegativePart { get; private set; }

        public bool IsGWS => GameSituation == GameSituation.GWS;
        public bool IsPS => GameSituation == GameSituation.PS;

        public int GoalsHome { get; private set; }
        public int GoalsGuest { get; private set; }

        public bool IsGWG { get; private set; }
        public bool IsGTG { get; private set; }

        /// <summary>
        /// Stores the score after this goal and its GWG/GTG flags; until this runs GoalsHome and
        /// GoalsGuest stay 0 and ResultDisplay reads 0-0.
        /// </summary>
        internal void SetResult(int h, int g, bool isGWG, bool isGTG)
        {
            GoalsHome = h;
            GoalsGuest = g;
            IsGWG = isGWG;
            IsGTG = isGTG;
        }

        public string ResultDisplay => $"{GoalsHome}-{GoalsGuest}";

        /// <summary>
        /// The == true test sends a false or null TeamIsHome to GoalsGuest; e.g. after SetResult(2,
        /// 3, ...) a guest goal reads 3.
        /// </summary>
        public int GoalNumber => TeamIsHome == true ? GoalsHome : GoalsGuest;

        public string SkatersOnIceDisplay
        {
            get
            {
                // Counted from each team's penalty helper at this goal's period and time in period
                // on every read, scoring team first: counts 5 and 4 give "5-4".
                var teamCount = Team.Helper.Penalty.CountSkaters(TimeInPeriod, PeriodNumber);
                var oppCount = Team.Opponent.Helper.Penalty.CountSkaters(TimeInPeriod, PeriodNumber);
                return $"{teamCount}-{oppCount}";
            }
        }

        /// <summary>
        /// Empty text when no scorer, or no assistant below, is set, as for penalty-shot and GWS
        /// goals without assists.
        /// </summary>
        public override string GoalScoredByDisplay => Scorer?.Jerseynumber.ToString() ?? string.Empty;
        public override string Assistant1Display => Assist1?.Jerseynumber.ToString() ?? string.Empty;
        public override string Assistant2Display => Assist2?.Jerseynumber.ToString() ?? string.Empty;

        public override string GameSituationDisplay
        {
            get
            {
                var gss = GameSituation.ToString();
                // e.g. GameSituation name followed by ", ENG" when IsENG is set.
                if (IsENG) gss += ", ENG";
                return gss;
            }
        }

        public override string OffenceDisplay
        {
            get
            {
                var s = string.Empty;
                // When both flags are set the awarded offence name and "Del. Penalty" are joined
                // with no separator.
                if (IsAwarded)
                    s = Game.Setup.PenaltyGroup.AwardedGoalOffence.OffenceName;
                if (IsDelayed)
                    s += "Del. Penalty";
                return s;
            }
        }

        /// <summary>
        /// Never null: every constructor creates both lists.
        /// </summary>
        public override string PositivePartDisplay => PositivePart.ToListString();
        public override string NegativePartDisplay => NegativePart.ToListString();

        public DisplayEventGoal(GoalFor gf) : base(gf.Team, gf)
        {
            GameSituation = gf.GameSituation;
            IsENG = gf.IsENG;
            IsAwarded = gf.IsAwarded;
            IsDelayed = gf.IsDelayedPenalty;
            Scorer = gf.Scorer;
            Assist1 = gf.Assist1;
            Assist2 = gf.Assist2;
            // Goalkeeper and NegativePart come from the opposite side of the event, the team that
            // conceded.
            Goalkeeper = gf.Opposite.Goalkeeper;
            PositivePart = new System.Collections.Generic.List<Player>();
            NegativePart = new System.Collections.Generic.List<Player>();
            // Sorted by jersey number so the lists display in ascending order.
            PositivePart.AddRange(gf.Positive.OrderBy(x => x.Jerseynumber));
            NegativePart.AddRange(gf.Opposite.Negative.OrderBy(x => x.Jerseynumber));
        }

        /// <summary>
        /// Penalty-shot goal: no assists, and IsENG, IsAwarded and IsDelayed keep their default
        /// false; shooter and opposing goalkeeper are the only participants.
        /// </summary>
        public DisplayEventGoal(PenaltyShotFor ps) : base(ps.Team, ps)
        {
            GameSituation = GameSituation.PS;
            Scorer = ps.Shooter;
            Goalkeeper = ps.Opposite.Goalkeeper;
            PositivePart = new System.Collections.Generic.List<Player>();
            NegativePart = new System.Collections.Generic.List<Player>();
            PositivePart.Add(ps.Shooter);
            NegativePart.Add(ps.Opposite.Goalkeeper);
        }

        /// <summary>
        /// The entry's team is gws.Winner rather than one taken from the shot; the shot's shooter
        /// and goalie fill both participant lists.
        /// </summary>
        public DisplayEventGoal(GWS gws, GWSShot shot) : base(gws.Winner, gws)
        {
            GameSituation = GameSituation.GWS;
            Scorer = shot.Shooter;
            Goalkeeper = shot.Goalie;
            PositivePart = new System.Collections.Generic.List<Player>();
            NegativePart = new System.Collections.Generic.List<Player>();
            PositivePart.Add(shot.Shooter);
            NegativePart.Add(shot.Goalie);
        }
    }
}
