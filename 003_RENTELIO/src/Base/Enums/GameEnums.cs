/*
 * Groups the game-related enums as nested types of one static class, together with extension
 * methods that convert between them: game status to result status, a game situation to a team
 * advantage, an advantage or zone to its opposite, and a blocked-shot or hit action to its paired
 * action. Many members carry a System.ComponentModel Description attribute holding display text,
 * and members without one have none. Several enums start at 1 or declare their zero member last,
 * so their numbers do not follow declaration order from zero, and for those starting at 1 the
 * default value 0 matches no named member.
 */
using System;
using System.ComponentModel;

namespace RENTELIO.Base.Enums
{
    public static class GameEnums
    {
        /// <summary>
        /// Numbered from 1, so default(EventType), which is 0, matches no named member.
        /// </summary>
        public enum EventType
        {
            Goal = 1,
            Penalty = 2,
            PenaltyShot = 3,
            TimeOut = 4,
            GameBreak = 5,
            Shot = 6
        }

        /// <summary>
        /// Starts at 0, so a zero or unset value reads as Shift.
        /// </summary>
        public enum EventTypeTOI
        {
            [Description("Shift")]
            Shift = 0,
            [Description("Out Of Game")]
            OutOfGame = 1,
            [Description("Pos. Switch")]
            PositionSwitch = 2,
            [Description("Group")]
            Group = 3,
            [Description("GameClock")]
            GameClock = 4
        }

        public enum BestPlayerType
        {
            Single = 1
        }

        public enum TeamStandingType
        {
            Tied = 1,
            Leading = 2,
            Trailing = 3
        }

        /// <summary>
        /// Left, Neutral and Right carry Description text while None, DZ and OZ have none;
        /// ToOppositeZone below throws for DZ and OZ.
        /// </summary>
        public enum Zone
        {
            None = 0,
            [Description("Left Zone")]
            Left = 1,
            [Description("Neutral Zone")]
            Neutral = 2,
            [Description("Right Zone")]
            Right = 3,
            DZ = 4,
            OZ = 5
        }

        public enum ActionTypeGroup
        {
            Shot = 1,
            Hit = 2,
            Defense = 3
        }

        /// <summary>
        /// The sequence starts at 2, so there is no member for 0 or 1, and values are not in
        /// declaration order: BreakAway is 7 though listed last, and ThreeOnThree is 8.
        /// </summary>
        public enum SituationType
        {
            [Description("1 on 1")]
            OneOnOne = 2,
            [Description("2 on 1")]
            TwoOnOne = 3,
            [Description("3 on 1")]
            ThreeOnOne = 4,
            [Description("2 on 2")]
            TwoOnTwo = 5,
            [Description("3 on 2")]
            ThreeOnTwo = 6,
            [Description("3 on 3")]
            ThreeOnThree = 8,
            [Description("Breakaway")]
            BreakAway = 7
        }

        public enum CausingSituation
        {
            [Description("Counter attack")]
            CounterAttack = 1,
            [Description("Forchecking")]
            Forchecking = 2,
            [Description("Offensive zone play")]
            OffZonePlay = 3
        }

        public enum ActionType
        {
            [Description("Todo")]
            Todo = 0,
            [Description("Goal")]
            G = 1,
            [Description("Shots on Goal")]
            SSG = 2,
            [Description("Shots wide")]
            SPG = 3,
            [Description("Blocked Shots")]
            SBL = 4,
            [Description("Hits")]
            BDCK = 5,
            [Description("Shots blocked by")]
            SBLA = 6,
            [Description("Bodychecked player")]
            BDCKA = 7,
            [Description("Giveaways")]
            GWY = 8,
            [Description("Takeaways")]
            TWY = 9,
            Penaltyshot = 10,
            Penalty = 11,
            FaceoffWin = 12,
            TimeOut = 13,
            GoalkeeperChange = 14,
            MissedGoalFrame = 15,
            BlockedGoalFrame = 16
        }

        /// <summary>
        /// Only the first nine members, up to GameSupervisor, carry Description text, and the text
        /// for GameSupervisor differs from its name.
        /// </summary>
        public enum OfficialType
        {
            [Description("Scorekeeper")]
            ScoreKeeper = 1,
            [Description("Timekeeper")]
            TimeKeeper = 2,
            [Description("Speaker")]
            Speaker = 3,
            [Description("PenaltyBoxAttend1")]
            PBA1 = 4,
            [Description("PenaltyBoxAttend2")]
            PBA2 = 5,
            [Description("Goaljudge1")]
            GoalJudge1 = 6,
            [Description("Goaljudge2")]
            GoalJudge2 = 7,
            [Description("Video Goaljudge")]
            VideoGoalJudge = 8,
            [Description("Game Referee Coach")]
            GameSupervisor = 9,
            ScorerGbgMain = 10,
            ScorerGbgSupport = 11,
            ScorerOobMain = 12,
            ScorerOobSupport = 13,
            Statistics = 14,
            Referees = 15,
            Commissioner = 16,
            GameObservers = 17,
            LinePersons = 18,
            EventStatisticsOperator = 19
        }

        public enum TeamZone
        {
            [Description("Defensive Zone")]
            Defensive = 0,
            [Description("Neutral Zone")]
            Neutral = 1,
            [Description("Offensive Zone")]
            Offensive = 2
        }

        /// <summary>
        /// Unset is 0 though declared last, so a default ScoringChanceZone is Unset; A to D run
        /// from 1 to 4.
        /// </summary>
        public enum ScoringChanceZone
        {
            A = 1,
            B = 2,
            C = 3,
            D = 4,
            Unset = 0
        }

        public enum ZoneEntryType
        {
            NotSet = 0,
            Skating = 1,
            Pass = 2,
            DumpIn = 3,
            Shot = 4,
            Faceoff = 5
        }

        /// <summary>
        /// None is 0 though declared last, so an unset value reads as None; Lineup (6) and
        /// NoFaceoff (7) carry no Description.
        /// </summary>
        public enum EventTypeFO
        {
            [Description("Face-Off")]
            FaceOff = 1,
            [Description("Icing")]
            Icing = 2,
            [Description("Zone Changed")]
            ZoneChange = 3,
            [Description("Team Changed")]
            TeamChange = 4,
            [Description("Zone Entry")]
            ZoneEntry = 5,
            Lineup = 6,
            NoFaceoff = 7,
            None = 0
        }

        public enum EventTypeFOLight
        {
            [Description("Face-Off")]
            FaceOff = 1
        }

        /// <summary>
        /// InProgress and Ended take 2 and 3 by counting on from NotStarted = 1; Intermission is
        /// fixed at 4.
        /// </summary>
        public enum PeriodStatus
        {
            [Description("Not Started")]
            NotStarted=1, 
            [Description("In Progress")]
            InProgress, 
            [Description("Ended")]
            Ended,
            Intermission = 4
        }

        public enum PeriodType
        {
            /// <summary>
            /// Counting on from Regular = 1 gives OT 2, GWS 3 and WO 4.
            /// </summary>
            None = 0, Regular = 1, OT, GWS, WO
        }

        /// <summary>
        /// Values run NotStarted 1, ReadyToStart 2, InProgress 3, Ended 4, Official 5; the
        /// Description of Official reads "Final Score".
        /// </summary>
        public enum GameStatus
        {
            [Description("Not Started")]
            NotStarted = 1, 
            [Description("Ready To Start")]
            ReadyToStart, 
            [Description("In Progress")]
            InProgress, 
            [Description("Ended")]
            Ended, 
            [Description("Final Score")]
            Official
        }

        public enum GameLiveStatus
        {
            None = 0, FinalScore = 1, Live = 2
        }

        /// <summary>
        /// EQ through GWS count from 1 to 7 and IceEmpty is fixed at 8; ToGameSituationType throws
        /// for IceEmpty, while ToTeamAdvantage maps it to EQ.
        /// </summary>
        public enum GameSituation
        {
            EQ=1,
            PP1,
            PP2,
            SH1,
            SH2,
            PS,
            GWS,
            IceEmpty = 8
        }

        /// <summary>
        /// Five values, 1 to 5, with a single PP and a single SH standing for both numbered
        /// variants in GameSituation.
        /// </summary>
        public enum GameSituationType
        {
            EQ = 1,
            PP,
            SH,
            PS,
            GWS
        }

        public enum ResultType
        {
            Regular=1, 
            Overtime,
            GWS,
            WO
        }

        public enum ResultStatus
        {
            Scheduled=1, 
            InProgress,
            Preliminary,
            Official
        }

        public enum ReportingType
        {
            NoResult = 1, Result, Gamesheet, Online
        }

        /// <summary>
        /// None is 1, so a default of 0 is neither None nor any other member.
        /// </summary>
        public enum ResultEntryType
        {
            None = 1, Simple, Event, Online
        }

        /// <summary>
        /// None is 1 here as well, so 0 matches no member.
        /// </summary>
        public enum OvertimeType
        {
            None=1, OnePeriod, Unlimited
        }

        public enum ScheduleStatus
        {
            Planned = 1, Preliminary, Inofficial, Official, Postponed, Cancelled
        }

        /// <summary>
        /// Description texts are in Swedish; NoChange is 0 and so is also the default value.
        /// </summary>
        public enum GameChangeAction
        {
            [Description("Ingen ändring")]
            NoChange = 0,
            [Description("Datum/Tid ändrad")]
            DatetimeChange = 1,
            [Description("Domartillsättning ändrad")]
            RefereeChange = 2,
            [Description("Spelplats ändrad")]
            VenueChange = 3,
            [Description("Inställd match")]
            GameCancelled = 4,
            [Description("Uppskjuten match")]
            GamePostponed = 5
         }

        /// <summary>
        /// EQ, PP and SH take 1 to 3 by counting, and Guest and Home are fixed at 4 and 5.
        /// </summary>
        public enum TeamAdvantage 
        {
            EQ=1, PP, SH,
            Guest = 4,
            Home = 5
        }

        public enum HomeGuest
        {
            [Description("Home Team")]
            Home=1, 
            [Description("Guest Team")]
            Guest
        }

        public enum GameBreakType
        {
            [Description("Interrupted")]
            Interrupted = 1,
            [Description("Postponed")]
            Postponed = 2,
            [Description("Scheduled Break")]
            ScheduledBreak = 3,
            [Description("Goal Reviewed")]
            GoalReviewed = 4
        }

        /// <summary>
        /// NotSet is 0 and has no Description; the other three members carry Swedish Description
        /// text.
        /// </summary>
        public enum OutOfGameType
        {
            NotSet = 0,
            [Description("Utvisad")]
            Penalty=1, 
            [Description("Matchstraff")]
            GM = 2, 
            [Description("Skada")]
            Injury = 3
        }

        /// <summary>
        /// Minor is 1 and the rest count up to MatchPenalty = 5.
        /// </summary>
        public enum PenaltyMinutesType
        {
            [Description("Minor")]
            Minor = 1,
            [Description("Major")]
            Major,
            [Description("10 min")]
            P10,
            [Description("Game Misconduct")]
            GameMisconduct,
            [Description("Match Penalty")]
            MatchPenalty
        }

        public enum PenaltyOffenceCategory
        {
            None = 0,
            General,
            Abuse,
            StickFouls,
            PhysicalFouls
        }


        /// <summary>
        /// GKIn is 1 and the members count on to Hit = 12; PeriodStart is fixed at 13, which is
        /// also the next value in the count.
        /// </summary>
        public enum EventTypeTicker
        {
            [Description("GK In")]
            GKIn=1, 
            [Description("GK Out")]
            GKOut, 
            Goal, 
            Penalty, 
            Shot,
            Faceoff,
            [Description("Timeout")]
            Timeout, 
            [Description("Period Summary")]
            PeriodSummary,
            GWS,
            MissedPS, 
            [Description("Game Break")]
            GameBreak,
            [Description("Hit")]
            Hit,
            PeriodStart = 13
        }

        /// <summary>
        /// Maps by meaning, not by number: GameStatus.Official is 5 but becomes
        /// ResultStatus.Official, which is 4, and Ended (4) becomes Preliminary (3).
        /// </summary>
        public static ResultStatus ToResultStatus(this GameStatus status)
        {
            switch (status)
            {
                case GameStatus.Official:
                    return ResultStatus.Official;
                case GameStatus.Ended:
                    return ResultStatus.Preliminary;
                case GameStatus.InProgress:
                    return ResultStatus.InProgress;
                case GameStatus.NotStarted:
                case GameStatus.ReadyToStart:
                // NotStarted, ReadyToStart and any unnamed value all fall to Scheduled, so this
                // method never throws.
                default: 
                    return ResultStatus.Scheduled;
            }
        }

        /// <summary>
        /// Only SBL and BDCK have a paired against-action; every other action, including SBLA and
        /// BDCKA themselves, throws NotImplementedException. GetForEvent reverses the mapping, so
        /// at.GetAgainstEvent().GetForEvent() gives back at for both accepted values.
        /// </summary>
        public static ActionType GetAgainstEvent(this ActionType at)
        {
            switch (at)
            {
                case ActionType.SBL:
                    return ActionType.SBLA;
                case ActionType.BDCK:
                    return ActionType.BDCKA;
                default: 
                    throw new NotImplementedException($"AgainstEvent for ActionType '{at}'");
            }
        }

        /// <summary>
        /// Accepts only SBLA and BDCKA; any other action throws.
        /// </summary>
        public static ActionType GetForEvent(this ActionType at)
        {
            switch (at)
            {
                case ActionType.SBLA:
                    return ActionType.SBL;
                case ActionType.BDCKA:
                    return ActionType.BDCK;
                default:
                    throw new NotImplementedException($"ForEvent for ActionType '{at}'");
            }
        }

        /// <summary>
        /// PP1 and PP2 give PP, SH1 and SH2 give SH, and everything else, including PS, GWS,
        /// IceEmpty and unnamed values, gives EQ, so Guest and Home never come out.
        /// </summary>
        public static TeamAdvantage ToTeamAdvantage(this GameSituation gs)
        {
            if (gs == GameSituation.PP1 || gs == GameSituation.PP2) return TeamAdvantage.PP;
            if (gs == GameSituation.SH1 || gs == GameSituation.SH2) return TeamAdvantage.SH;
            return TeamAdvantage.EQ;
        }

        /// <summary>
        /// Swaps PP and SH; EQ, Guest, Home and unnamed values all give EQ, so applying it twice
        /// returns the input only for EQ, PP and SH.
        /// </summary>
        public static TeamAdvantage ToOppositeAdvantage(this TeamAdvantage ta)
        {
            switch (ta)
            {
                case TeamAdvantage.PP:
                    return TeamAdvantage.SH;
                case TeamAdvantage.SH:
                    return TeamAdvantage.PP;
                default: 
                    return TeamAdvantage.EQ;
            }
        }

        /// <summary>
        /// Only Left, Right, Neutral and None are handled; Left and Right swap.
        /// </summary>
        public static Zone ToOppositeZone(this Zone zone)
        {
            if (zone == Zone.Left) return Zone.Right;
            if (zone == Zone.Right) return Zone.Left;
            // Neutral and None map to themselves, so applying the method twice gives back the
            // original zone.
            if (zone == Zone.Neutral) return Zone.Neutral;
            if (zone == Zone.None) return Zone.None;
            // DZ, OZ and any unnamed value reach this throw.
            throw new NotImplementedException($"ForEvent Zone '{zone}'");
        }
    }
}
