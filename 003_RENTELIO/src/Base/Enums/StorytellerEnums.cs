/*
 * Numbers storyteller information items, display frequencies, scopes and game event types. Most
 * StorytellerInformation values are implicit, so each number depends on declaration order and on
 * the few explicit values placed between the blocks.
 */
using System.ComponentModel;

namespace RENTELIO.Base.Enums
{
    public static class StorytellerEnums
    {
        /// <summary>
        /// Implicit numbering runs in blocks: HeaviestPlayer 1 through WinningStreak1 51,
        /// ScoringTrailing 55 through GoalAlert 58, LosingStreakHomeRk3 59 through
        /// RunningStreakTeamGuestPointRk1 121, and Attendance 122 through GameEndAlert 124. No
        /// member is 52, 53 or 54. In each ranked trio Rk3 gets the lowest number, for example
        /// PointStreakRk3 is 22, PointStreakRk2 23 and PointStreakRk1 24.
        /// </summary>
        public enum StorytellerInformation
        {
            HeaviestPlayer = 1,
            TallestPlayer,
            OldestPlayer,
            YoungestPlayer,
            OldestScorer,
            YoungestScorer,
            ScoringLeader,
            GoalScoringLeader,
            AssistLeader,
            PowerplayWorst,
            BoxplayWorst,
            ScoringEfficiencyWorst,
            GoalkeepingWorst,
            AttendanceWorst,
            LastFiveGames,
            BroadcastedGames,
            PowerplayLeader,
            BoxplayLeader,
            ScoringEfficiencyLeader,
            GoalkeepingLeader,
            AttendanceLeader,
            PointStreakRk3,
            PointStreakRk2,
            PointStreakRk1,
            GoalStreakRk3,
            GoalStreakRk2,
            GoalStreakRk1,
            AssistStreakRk3,
            AssistStreakRk2,
            AssistStreakRk1,
            RunningStreakRk3,
            RunningStreakRk2,
            RunningStreakRk1,
            HotPlayers,
            HotTopPlayers,
            HotGoalies,
            HotTopGoalies,
            HottestTeam,
            ColdestTeam,
            LosingStreakRk3,
            LosingStreakRk2,
            LosingStreakRk1,
            PointStreakTeamRk3,
            PointStreakTeamRk2,
            PointStreakTeamRk1,
            WinningStreakInclOtGwsRk3,
            WinningStreakInclOtGwsRk2,
            WinningStreakInclOtGwsRk1,
            WinningStreak3,
            WinningStreak2,
            WinningStreak1,
            ScoringTrailing = 55,
            LeadingTrailing,
            PublishedTexts,
            GoalAlert,
            /// <summary>
            /// Attendance is pinned to 122, right after the last implicit member. Inserting any
            /// member between LosingStreakHomeRk3 and the end pushes RunningStreakTeamGuestPointRk1
            /// to 122. C# accepts the duplicate, so the two members would then compare equal.
            /// </summary>
            Attendance = 122,
            MPAlert,
            GameEndAlert,
            /// <summary>
            /// The explicit 59 follows straight on from GoalAlert at 58, so no gap opens here. It
            /// only restarts numbering after the jump to Attendance, MPAlert and GameEndAlert at
            /// 122 to 124.
            /// </summary>
            LosingStreakHomeRk3 = 59,
            LosingStreakHomeRk2,
            LosingStreakHomeRk1,
            PointStreakTeamHomeRk3,
            PointStreakTeamHomeRk2,
            PointStreakTeamHomeRk1,
            WinningStreakHomeInclOtGwsRk3,
            WinningStreakHomeInclOtGwsRk2,
            WinningStreakHomeInclOtGwsRk1,
            WinningStreakHome3,
            WinningStreakHome2,
            WinningStreakHome1,
            LosingStreakGuestRk3,
            LosingStreakGuestRk2,
            LosingStreakGuestRk1,
            PointStreakTeamGuestRk3,
            PointStreakTeamGuestRk2,
            PointStreakTeamGuestRk1,
            WinningStreakGuestInclOtGwsRk3,
            WinningStreakGuestInclOtGwsRk2,
            WinningStreakGuestInclOtGwsRk1,
            WinningStreakGuest3,
            WinningStreakGuest2,
            WinningStreakGuest1,
            PeriodAlert,
            KeyToTheGame6,
            KeyToTheGame5,
            KeyToTheGame4,
            KeyToTheGame3,
            KeyToTheGame2,
            KeyToTheGame1,
            GameTopScorers,
            Matchup4,
            Matchup3,
            Matchup2,
            Matchup1,

            RunningStreakTeamWonRk3,
            RunningStreakTeamWonRk2,
            RunningStreakTeamWonRk1,
            RunningStreakTeamLostRk3,
            RunningStreakTeamLostRk2,
            RunningStreakTeamLostRk1,
            RunningStreakTeamPointRk3,
            RunningStreakTeamPointRk2,
            RunningStreakTeamPointRk1,

            RunningStreakTeamHomeWonRk3,
            RunningStreakTeamHomeWonRk2,
            RunningStreakTeamHomeWonRk1,
            RunningStreakTeamHomeLostRk3,
            RunningStreakTeamHomeLostRk2,
            RunningStreakTeamHomeLostRk1,
            RunningStreakTeamHomePointRk3,
            RunningStreakTeamHomePointRk2,
            RunningStreakTeamHomePointRk1,

            RunningStreakTeamGuestWonRk3,
            RunningStreakTeamGuestWonRk2,
            RunningStreakTeamGuestWonRk1,
            RunningStreakTeamGuestLostRk3,
            RunningStreakTeamGuestLostRk2,
            RunningStreakTeamGuestLostRk1,
            RunningStreakTeamGuestPointRk3,
            RunningStreakTeamGuestPointRk2,
            RunningStreakTeamGuestPointRk1
        };

        /// <summary>
        /// Each Description holds the display text for a frequency and is read through
        /// DescriptionAttribute. The numbers rise from Often at 1 to Rarely at 3.
        /// </summary>
        public enum StorytellerDisplayFrequency
        {
            [Description("Ofta")]
            Often = 1,
            [Description("Ibland")]
            Medium = 2,
            [Description("Sällan")]
            Rarely = 3
        }

        /// <summary>
        /// StorytellerScope and StoryGameEventType both start at Game = 0, so an unassigned value
        /// of either type reads as Game.
        /// </summary>
        public enum StorytellerScope
        {
            Game = 0,
            League = 1,
            Club = 2,
            Opponent = 3
        }

        public enum StoryGameEventType
        {
            Game = 0,
            Goal = 1,
            Penalty = 2,
            PenaltyShot = 3,
            TimeOut = 4,
            GameBreak = 5,
            Period = 6,
            PlayerStats = 7,
            TeamStats = 8
        }
    }
}
