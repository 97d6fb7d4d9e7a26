/*
 * Maps each StorytellerInformation value to yes-or-no answers through five extension methods, each
 * a single switch over the enum with no shared state, so they can be called in any order and any
 * number of times. Four of them report whether a value needs a particular kind of source data, and
 * the fifth reports membership in a grouping. A caller can combine the answers for one value; for
 * example, KeyToTheGame1 answers true everywhere except in the roster check. The methods handle a
 * value they do not list in different ways: two return false, and three throw, with two different
 * exception types.
 */
using System;
using static RENTELIO.Base.Enums.StorytellerEnums;

namespace RENTELIO.Base.Enums
{
    /// <summary>
    /// Declared static so its methods bind as extension methods on StorytellerInformation, which is
    /// nested in StorytellerEnums and is named without qualification through the using static
    /// directive. A member added to the enum needs a case in every method here; otherwise three
    /// methods throw for it and two quietly answer false.
    /// </summary>
    public static class StorytellerEnumExtensions
    {
        /// <summary>
        /// Returns true for the season Leader and Worst entries, the player point, goal, assist and
        /// running streak ranks, the Top hot lists, the two trailing entries, the KeyToTheGame
        /// ranks and GameTopScorers, and false for every other listed value. For example,
        /// HotTopPlayers gives true and HotPlayers gives false, and this is the only method in the
        /// class where those two differ.
        /// </summary>
        public static bool NeedsOfficialStatistics(this StorytellerInformation e)
        {
            // Every case returns its own literal and none falls through, so the cases can be read
            // value by value. Reordering them changes nothing, because an enum switch matches by
            // value and not by position.
            switch (e)
            {
                // The four physical-attribute entries and the two scorer-age entries are false
                // here. Of these six, only the four Player ones are true in NeedsTeamRosters, so
                // OldestScorer and YoungestScorer are false in all four source methods.
                case StorytellerInformation.HeaviestPlayer:
                    return false;
                case StorytellerInformation.TallestPlayer:
                    return false;
                case StorytellerInformation.OldestPlayer:
                    return false;
                case StorytellerInformation.YoungestPlayer:
                    return false;
                case StorytellerInformation.OldestScorer:
                    return false;
                case StorytellerInformation.YoungestScorer:
                    return false;
                // The scoring, goal and assist leaders need official statistics and nothing else
                // tested here, so across this method, NeedsTeamRosters, NeedOverview and NeedGames
                // they give true, false, false, false.
                case StorytellerInformation.ScoringLeader:
                    return true;
                case StorytellerInformation.GoalScoringLeader:
                    return true;
                case StorytellerInformation.AssistLeader:
                    return true;
                // All five Worst entries are true, AttendanceWorst included, while the plain
                // Attendance value near the end of the switch is false.
                case StorytellerInformation.PowerplayWorst:
                    return true;
                case StorytellerInformation.BoxplayWorst:
                    return true;
                case StorytellerInformation.ScoringEfficiencyWorst:
                    return true;
                case StorytellerInformation.GoalkeepingWorst:
                    return true;
                case StorytellerInformation.AttendanceWorst:
                    return true;
                // LastFiveGames and BroadcastedGames are false here and in NeedGames, and among
                // the source methods they are true only in NeedOverview.
                case StorytellerInformation.LastFiveGames:
                    return false;
                case StorytellerInformation.BroadcastedGames:
                    return false;
                // The five Leader entries give the same answer as their Worst counterparts in
                // every method of this class.
                case StorytellerInformation.PowerplayLeader:
                    return true;
                case StorytellerInformation.BoxplayLeader:
                    return true;
                case StorytellerInformation.ScoringEfficiencyLeader:
                    return true;
                case StorytellerInformation.GoalkeepingLeader:
                    return true;
                case StorytellerInformation.AttendanceLeader:
                    return true;
                // The twelve player streak ranks (point, goal, assist and running, each at ranks 3
                // to 1) are true here and in NeedGames. Of these, only the RunningStreak ranks are
                // also true in NeedOverview.
                case StorytellerInformation.PointStreakRk3:
                    return true;
                case StorytellerInformation.PointStreakRk2:
                    return true;
                case StorytellerInformation.PointStreakRk1:
                    return true;
                case StorytellerInformation.GoalStreakRk3:
                    return true;
                case StorytellerInformation.GoalStreakRk2:
                    return true;
                case StorytellerInformation.GoalStreakRk1:
                    return true;
                case StorytellerInformation.AssistStreakRk3:
                    return true;
                case StorytellerInformation.AssistStreakRk2:
                    return true;
                case StorytellerInformation.AssistStreakRk1:
                    return true;
                case StorytellerInformation.RunningStreakRk3:
                    return true;
                case StorytellerInformation.RunningStreakRk2:
                    return true;
                case StorytellerInformation.RunningStreakRk1:
                    return true;
                // HotPlayers and HotGoalies are false while their Top counterparts are true.
                // HottestTeam and ColdestTeam are also false here; they are true only in
                // NeedGames.
                case StorytellerInformation.HotPlayers:
                    return false;
                case StorytellerInformation.HotTopPlayers:
                    return true;
                case StorytellerInformation.HotGoalies:
                    return false;
                case StorytellerInformation.HotTopGoalies:
                    return true;
                case StorytellerInformation.HottestTeam:
                    return false;
                case StorytellerInformation.ColdestTeam:
                    return false;
                // The team streaks without Home or Guest in the name are false here and
                // true in both NeedOverview and NeedGames.
                case StorytellerInformation.LosingStreakRk3:
                    return false;
                case StorytellerInformation.LosingStreakRk2:
                    return false;
                case StorytellerInformation.LosingStreakRk1:
                    return false;
                // The team point streak ranks are false here, unlike the player PointStreak ranks
                // above, which need official statistics.
                case StorytellerInformation.PointStreakTeamRk3:
                    return false;
                case StorytellerInformation.PointStreakTeamRk2:
                    return false;
                case StorytellerInformation.PointStreakTeamRk1:
                    return false;
                // The WinningStreakInclOtGws ranks and the WinningStreak ranks are separate values
                // that give identical answers in every method of this class.
                case StorytellerInformation.WinningStreakInclOtGwsRk3:
                    return false;
                case StorytellerInformation.WinningStreakInclOtGwsRk2:
                    return false;
                case StorytellerInformation.WinningStreakInclOtGwsRk1:
                    return false;
                case StorytellerInformation.WinningStreak3:
                    return false;
                case StorytellerInformation.WinningStreak2:
                    return false;
                case StorytellerInformation.WinningStreak1:
                    return false;
                // Both trailing entries need official statistics and none of the other three
                // sources, the same pattern as the season leaders.
                case StorytellerInformation.ScoringTrailing:
                    return true;
                case StorytellerInformation.LeadingTrailing:
                    return true;
                // PublishedTexts is false in all four source methods and is true only in IsOther.
                case StorytellerInformation.PublishedTexts:
                    return false;
                // GoalAlert is false here but true in NeedGames. The later MPAlert and
                // GameEndAlert are false in every source method and are not listed in IsOther.
                case StorytellerInformation.GoalAlert:
                    return false;
                // The Home team streaks are false here and in NeedGames, unlike the overall team
                // streaks, which are true in NeedGames. Among the source methods, they are true
                // only in NeedOverview.
                case StorytellerInformation.LosingStreakHomeRk3:
                    return false;
                case StorytellerInformation.LosingStreakHomeRk2:
                    return false;
                case StorytellerInformation.LosingStreakHomeRk1:
                    return false;
                case StorytellerInformation.PointStreakTeamHomeRk3:
                    return false;
                case StorytellerInformation.PointStreakTeamHomeRk2:
                    return false;
                case StorytellerInformation.PointStreakTeamHomeRk1:
                    return false;
                case StorytellerInformation.WinningStreakHomeInclOtGwsRk3:
                    return false;
                case StorytellerInformation.WinningStreakHomeInclOtGwsRk2:
                    return false;
                case StorytellerInformation.WinningStreakHomeInclOtGwsRk1:
                    return false;
                case StorytellerInformation.WinningStreakHome3:
                    return false;
                case StorytellerInformation.WinningStreakHome2:
                    return false;
                case StorytellerInformation.WinningStreakHome1:
                    return false;
                // The Guest team streak block gives exactly the same answers as the Home block in
                // all four source methods.
                case StorytellerInformation.LosingStreakGuestRk3:
                    return false;
                case StorytellerInformation.LosingStreakGuestRk2:
                    return false;
                case StorytellerInformation.LosingStreakGuestRk1:
                    return false;
                case StorytellerInformation.PointStreakTeamGuestRk3:
                    return false;
                case StorytellerInformation.PointStreakTeamGuestRk2:
                    return false;
                case StorytellerInformation.PointStreakTeamGuestRk1:
                    return false;
                case StorytellerInformation.WinningStreakGuestInclOtGwsRk3:
                    return false;
                case StorytellerInformation.WinningStreakGuestInclOtGwsRk2:
                    return false;
                case StorytellerInformation.WinningStreakGuestInclOtGwsRk1:
                    return false;
                case StorytellerInformation.WinningStreakGuest3:
                    return false;
                case StorytellerInformation.WinningStreakGuest2:
                    return false;
                case StorytellerInformation.WinningStreakGuest1:
                    return false;
                // PeriodAlert is false here, like GoalAlert, and both are true in NeedGames.
                case StorytellerInformation.PeriodAlert:
                    return false;
                // The KeyToTheGame ranks 6 to 1 are true here, in NeedOverview and in NeedGames.
                // Together with the RunningStreakRk ranks, they are the only values true in three
                // of the four source methods; no value is true in all four.
                case StorytellerInformation.KeyToTheGame6:
                    return true;
                case StorytellerInformation.KeyToTheGame5:
                    return true;
                case StorytellerInformation.KeyToTheGame4:
                    return true;
                case StorytellerInformation.KeyToTheGame3:
                    return true;
                case StorytellerInformation.KeyToTheGame2:
                    return true;
                case StorytellerInformation.KeyToTheGame1:
                    return true;
                // GameTopScorers needs official statistics and an overview, but unlike the
                // KeyToTheGame ranks just above, NeedGames answers false for it.
                case StorytellerInformation.GameTopScorers:
                    return true;
                // Matchup4 to Matchup1 are false in every source method except NeedOverview.
                case StorytellerInformation.Matchup4:
                    return false;
                case StorytellerInformation.Matchup3:
                    return false;
                case StorytellerInformation.Matchup2:
                    return false;
                case StorytellerInformation.Matchup1:
                    return false;
                // Every RunningStreakTeam value, whether overall, home or guest, is false here.
                // NeedOverview is the only source method that flags them, and IsOther has no case
                // for any of them.
                case StorytellerInformation.RunningStreakTeamWonRk3:
                    return false;
                case StorytellerInformation.RunningStreakTeamWonRk2:
                    return false;
                case StorytellerInformation.RunningStreakTeamWonRk1:
                    return false;
                case StorytellerInformation.RunningStreakTeamLostRk3:
                    return false;
                case StorytellerInformation.RunningStreakTeamLostRk2:
                    return false;
                case StorytellerInformation.RunningStreakTeamLostRk1:
                    return false;
                case StorytellerInformation.RunningStreakTeamPointRk3:
                    return false;
                case StorytellerInformation.RunningStreakTeamPointRk2:
                    return false;
                case StorytellerInformation.RunningStreakTeamPointRk1:
                    return false;
                case StorytellerInformation.RunningStreakTeamHomeWonRk3:
                    return false;
                case StorytellerInformation.RunningStreakTeamHomeWonRk2:
                    return false;
                case StorytellerInformation.RunningStreakTeamHomeWonRk1:
                    return false;
                case StorytellerInformation.RunningStreakTeamHomeLostRk3:
                    return false;
                case StorytellerInformation.RunningStreakTeamHomeLostRk2:
                    return false;
                case StorytellerInformation.RunningStreakTeamHomeLostRk1:
                    return false;
                case StorytellerInformation.RunningStreakTeamHomePointRk3:
                    return false;
                case StorytellerInformation.RunningStreakTeamHomePointRk2:
                    return false;
                case StorytellerInformation.RunningStreakTeamHomePointRk1:
                    return false;
                case StorytellerInformation.RunningStreakTeamGuestWonRk3:
                    return false;
                case StorytellerInformation.RunningStreakTeamGuestWonRk2:
                    return false;
                case StorytellerInformation.RunningStreakTeamGuestWonRk1:
                    return false;
                case StorytellerInformation.RunningStreakTeamGuestLostRk3:
                    return false;
                case StorytellerInformation.RunningStreakTeamGuestLostRk2:
                    return false;
                case StorytellerInformation.RunningStreakTeamGuestLostRk1:
                    return false;
                case StorytellerInformation.RunningStreakTeamGuestPointRk3:
                    return false;
                case StorytellerInformation.RunningStreakTeamGuestPointRk2:
                    return false;
                case StorytellerInformation.RunningStreakTeamGuestPointRk1:
                    return false;
                // Attendance, MPAlert and GameEndAlert close the list and are false in all four
                // source methods.
                case StorytellerInformation.Attendance:
                    return false;
                case StorytellerInformation.MPAlert:
                    return false;
                case StorytellerInformation.GameEndAlert:
                    return false;
                // A value with no case, such as an integer cast to StorytellerInformation that
                // matches no member, throws ArgumentOutOfRangeException. The exception carries the
                // parameter name e, the value itself as the actual value, and the default message.
                default:
                    throw new ArgumentOutOfRangeException(nameof(e), e, null);
            }
        }

        /// <summary>
        /// Only HeaviestPlayer, TallestPlayer, OldestPlayer and YoungestPlayer return true; every
        /// other listed value returns false. For example, TallestPlayer gives true here and false
        /// in the other three source methods, so rosters are the only data it flags.
        /// </summary>
        public static bool NeedsTeamRosters(this StorytellerInformation e)
        {
            // The cases follow the same order as in NeedsOfficialStatistics, so the two switches
            // can be compared line for line when the mapping for a value changes.
            switch (e)
            {
                // These four attribute entries are the only true answers in this method.
                case StorytellerInformation.HeaviestPlayer:
                    return true;
                case StorytellerInformation.TallestPlayer:
                    return true;
                case StorytellerInformation.OldestPlayer:
                    return true;
                case StorytellerInformation.YoungestPlayer:
                    return true;
                // OldestScorer and YoungestScorer return false even though they sit next to the
                // four roster entries.
                case StorytellerInformation.OldestScorer:
                    return false;
                case StorytellerInformation.YoungestScorer:
                    return false;
                // From here through GameEndAlert, every case returns false. The cases still
                // matter: deleting one would send that value to the default branch and throw
                // instead of returning false.
                case StorytellerInformation.ScoringLeader:
                    return false;
                case StorytellerInformation.GoalScoringLeader:
                    return false;
                case StorytellerInformation.AssistLeader:
                    return false;
                case StorytellerInformation.PowerplayWorst:
                    return false;
                case StorytellerInformation.BoxplayWorst:
                    return false;
                case StorytellerInformation.ScoringEfficiencyWorst:
                    return false;
                case StorytellerInformation.GoalkeepingWorst:
                    return false;
                case StorytellerInformation.AttendanceWorst:
                    return false;
                case StorytellerInformation.LastFiveGames:
                    return false;
                case StorytellerInformation.BroadcastedGames:
                    return false;
                case StorytellerInformation.PowerplayLeader:
                    return false;
                case StorytellerInformation.BoxplayLeader:
                    return false;
                case StorytellerInformation.ScoringEfficiencyLeader:
                    return false;
                case StorytellerInformation.GoalkeepingLeader:
                    return false;
                case StorytellerInformation.AttendanceLeader:
                    return false;
                case StorytellerInformation.PointStreakRk3:
                    return false;
                case StorytellerInformation.PointStreakRk2:
                    return false;
                case StorytellerInformation.PointStreakRk1:
                    return false;
                case StorytellerInformation.GoalStreakRk3:
                    return false;
                case StorytellerInformation.GoalStreakRk2:
                    return false;
                case StorytellerInformation.GoalStreakRk1:
                    return false;
                case StorytellerInformation.AssistStreakRk3:
                    return false;
                case StorytellerInformation.AssistStreakRk2:
                    return false;
                case StorytellerInformation.AssistStreakRk1:
                    return false;
                case StorytellerInformation.RunningStreakRk3:
                    return false;
                case StorytellerInformation.RunningStreakRk2:
                    return false;
                case StorytellerInformation.RunningStreakRk1:
                    return false;
                case StorytellerInformation.HotPlayers:
                    return false;
                case StorytellerInformation.HotTopPlayers:
                    return false;
                case StorytellerInformation.HotGoalies:
                    return false;
                case StorytellerInformation.HotTopGoalies:
                    return false;
                case StorytellerInformation.HottestTeam:
                    return false;
                case StorytellerInformation.ColdestTeam:
                    return false;
                case StorytellerInformation.LosingStreakRk3:
                    return false;
                case StorytellerInformation.LosingStreakRk2:
                    return false;
                case StorytellerInformation.LosingStreakRk1:
                    return false;
                case StorytellerInformation.PointStreakTeamRk3:
                    return false;
                case StorytellerInformation.PointStreakTeamRk2:
                    return false;
                case StorytellerInformation.PointStreakTeamRk1:
                    return false;
                case StorytellerInformation.WinningStreakInclOtGwsRk3:
                    return false;
                case StorytellerInformation.WinningStreakInclOtGwsRk2:
                    return false;
                case StorytellerInformation.WinningStreakInclOtGwsRk1:
                    return false;
                case StorytellerInformation.WinningStreak3:
                    return false;
                case StorytellerInformation.WinningStreak2:
                    return false;
                case StorytellerInformation.WinningStreak1:
                    return false;
                case StorytellerInformation.ScoringTrailing:
                    return false;
                case StorytellerInformation.LeadingTrailing:
                    return false;
                case StorytellerInformation.PublishedTexts:
                    return false;
                case StorytellerInformation.GoalAlert:
                    return false;
                case StorytellerInformation.LosingStreakHomeRk3:
                    return false;
                case StorytellerInformation.LosingStreakHomeRk2:
                    return false;
                case StorytellerInformation.LosingStreakHomeRk1:
                    return false;
                case StorytellerInformation.PointStreakTeamHomeRk3:
                    return false;
                case StorytellerInformation.PointStreakTeamHomeRk2:
                    return false;
                case StorytellerInformation.PointStreakTeamHomeRk1:
                    return false;
                case StorytellerInformation.WinningStreakHomeInclOtGwsRk3:
                    return false;
                case StorytellerInformation.WinningStreakHomeInclOtGwsRk2:
                    return false;
                case StorytellerInformation.WinningStreakHomeInclOtGwsRk1:
                    return false;
                case StorytellerInformation.WinningStreakHome3:
                    return false;
                case StorytellerInformation.WinningStreakHome2:
                    return false;
                case StorytellerInformation.WinningStreakHome1:
                    return false;
                case StorytellerInformation.LosingStreakGuestRk3:
                    return false;
                case StorytellerInformation.LosingStreakGuestRk2:
                    return false;
                case StorytellerInformation.LosingStreakGuestRk1:
                    return false;
                case StorytellerInformation.PointStreakTeamGuestRk3:
                    return false;
                case StorytellerInformation.PointStreakTeamGuestRk2:
                    return false;
                case StorytellerInformation.PointStreakTeamGuestRk1:
                    return false;
                case StorytellerInformation.WinningStreakGuestInclOtGwsRk3:
                    return false;
                case StorytellerInformation.WinningStreakGuestInclOtGwsRk2:
                    return false;
                case StorytellerInformation.WinningStreakGuestInclOtGwsRk1:
                    return false;
                case StorytellerInformation.WinningStreakGuest3:
                    return false;
                case StorytellerInformation.WinningStreakGuest2:
                    return false;
                case StorytellerInformation.WinningStreakGuest1:
                    return false;
                case StorytellerInformation.PeriodAlert:
                    return false;
                case StorytellerInformation.KeyToTheGame6:
                    return false;
                case StorytellerInformation.KeyToTheGame5:
                    return false;
                case StorytellerInformation.KeyToTheGame4:
                    return false;
                case StorytellerInformation.KeyToTheGame3:
                    return false;
                case StorytellerInformation.KeyToTheGame2:
                    return false;
                case StorytellerInformation.KeyToTheGame1:
                    return false;
                case StorytellerInformation.GameTopScorers:
                    return false;
                case StorytellerInformation.Matchup4:
                    return false;
                case StorytellerInformation.Matchup3:
                    return false;
                case StorytellerInformation.Matchup2:
                    return false;
                case StorytellerInformation.Matchup1:
                    return false;
                case StorytellerInformation.RunningStreakTeamWonRk3:
                    return false;
                case StorytellerInformation.RunningStreakTeamWonRk2:
                    return false;
                case StorytellerInformation.RunningStreakTeamWonRk1:
                    return false;
                case StorytellerInformation.RunningStreakTeamLostRk3:
                    return false;
                case StorytellerInformation.RunningStreakTeamLostRk2:
                    return false;
                case StorytellerInformation.RunningStreakTeamLostRk1:
                    return false;
                case StorytellerInformation.RunningStreakTeamPointRk3:
                    return false;
                case StorytellerInformation.RunningStreakTeamPointRk2:
                    return false;
                case StorytellerInformation.RunningStreakTeamPointRk1:
                    return false;
                case StorytellerInformation.RunningStreakTeamHomeWonRk3:
                    return false;
                case StorytellerInformation.RunningStreakTeamHomeWonRk2:
                    return false;
                case StorytellerInformation.RunningStreakTeamHomeWonRk1:
                    return false;
                case StorytellerInformation.RunningStreakTeamHomeLostRk3:
                    return false;
                case StorytellerInformation.RunningStreakTeamHomeLostRk2:
                    return false;
                case StorytellerInformation.RunningStreakTeamHomeLostRk1:
                    return false;
                case StorytellerInformation.RunningStreakTeamHomePointRk3:
                    return false;
                case StorytellerInformation.RunningStreakTeamHomePointRk2:
                    return false;
                case StorytellerInformation.RunningStreakTeamHomePointRk1:
                    return false;
                case StorytellerInformation.RunningStreakTeamGuestWonRk3:
                    return false;
                case StorytellerInformation.RunningStreakTeamGuestWonRk2:
                    return false;
                case StorytellerInformation.RunningStreakTeamGuestWonRk1:
                    return false;
                case StorytellerInformation.RunningStreakTeamGuestLostRk3:
                    return false;
                case StorytellerInformation.RunningStreakTeamGuestLostRk2:
                    return false;
                case StorytellerInformation.RunningStreakTeamGuestLostRk1:
                    return false;
                case StorytellerInformation.RunningStreakTeamGuestPointRk3:
                    return false;
                case StorytellerInformation.RunningStreakTeamGuestPointRk2:
                    return false;
                case StorytellerInformation.RunningStreakTeamGuestPointRk1:
                    return false;
                case StorytellerInformation.Attendance:
                    return false;
                case StorytellerInformation.MPAlert:
                    return false;
                case StorytellerInformation.GameEndAlert:
                    return false;
                // An unlisted value throws NotImplementedException whose message is e.ToString(),
                // which is the member name or, for an undefined value, its number. This exception
                // type differs from the ArgumentOutOfRangeException in NeedsOfficialStatistics, so
                // a handler for one does not catch the other.
                default:
                    throw new NotImplementedException(e.ToString());
            }
        }

        /// <summary>
        /// Groups its true answers by fall-through: every label before the first return shares a
        /// single return true, and the remaining values return false one by one. For example,
        /// WinningStreakGuest2 reaches the shared true here, yet it is false in
        /// NeedsOfficialStatistics and NeedGames.
        /// </summary>
        public static bool NeedOverview(this StorytellerInformation e)
        {
            switch (e)
            {
                // C# lets case labels stack only when no statements lie between them. A value
                // inserted into this run therefore joins the true group, while a value placed
                // below the shared return needs its own return statement.
                case StorytellerInformation.LastFiveGames:
                case StorytellerInformation.BroadcastedGames:
                // RunningStreakRk is the only player streak kind in the true group; the point,
                // goal and assist streak ranks are listed further down with false.
                case StorytellerInformation.RunningStreakRk3:
                case StorytellerInformation.RunningStreakRk2:
                case StorytellerInformation.RunningStreakRk1:
                case StorytellerInformation.LosingStreakRk3:
                case StorytellerInformation.LosingStreakRk2:
                case StorytellerInformation.LosingStreakRk1:
                case StorytellerInformation.PointStreakTeamRk3:
                case StorytellerInformation.PointStreakTeamRk2:
                case StorytellerInformation.PointStreakTeamRk1:
                case StorytellerInformation.WinningStreakInclOtGwsRk3:
                case StorytellerInformation.WinningStreakInclOtGwsRk2:
                case StorytellerInformation.WinningStreakInclOtGwsRk1:
                case StorytellerInformation.WinningStreak3:
                case StorytellerInformation.WinningStreak2:
                case StorytellerInformation.WinningStreak1:
                case StorytellerInformation.LosingStreakHomeRk3:
                case StorytellerInformation.LosingStreakHomeRk2:
                case StorytellerInformation.LosingStreakHomeRk1:
                case StorytellerInformation.PointStreakTeamHomeRk3:
                case StorytellerInformation.PointStreakTeamHomeRk2:
                case StorytellerInformation.PointStreakTeamHomeRk1:
                case StorytellerInformation.WinningStreakHomeInclOtGwsRk3:
                case StorytellerInformation.WinningStreakHomeInclOtGwsRk2:
                case StorytellerInformation.WinningStreakHomeInclOtGwsRk1:
                case StorytellerInformation.WinningStreakHome3:
                case StorytellerInformation.WinningStreakHome2:
                case StorytellerInformation.WinningStreakHome1:
                case StorytellerInformation.LosingStreakGuestRk3:
                case StorytellerInformation.LosingStreakGuestRk2:
                case StorytellerInformation.LosingStreakGuestRk1:
                case StorytellerInformation.PointStreakTeamGuestRk3:
                case StorytellerInformation.PointStreakTeamGuestRk2:
                case StorytellerInformation.PointStreakTeamGuestRk1:
                case StorytellerInformation.WinningStreakGuestInclOtGwsRk3:
                case StorytellerInformation.WinningStreakGuestInclOtGwsRk2:
                case StorytellerInformation.WinningStreakGuestInclOtGwsRk1:
                case StorytellerInformation.WinningStreakGuest3:
                case StorytellerInformation.WinningStreakGuest2:
                case StorytellerInformation.WinningStreakGuest1:
                case StorytellerInformation.KeyToTheGame6:
                case StorytellerInformation.KeyToTheGame5:
                case StorytellerInformation.KeyToTheGame4:
                case StorytellerInformation.KeyToTheGame3:
                case StorytellerInformation.KeyToTheGame2:
                case StorytellerInformation.KeyToTheGame1:
                case StorytellerInformation.GameTopScorers:
                case StorytellerInformation.Matchup4:
                case StorytellerInformation.Matchup3:
                case StorytellerInformation.Matchup2:
                case StorytellerInformation.Matchup1:
                // All twenty-seven RunningStreakTeam values are in the true group: won, lost or
                // point, combined with overall, home or guest, at ranks 3 to 1.
                case StorytellerInformation.RunningStreakTeamWonRk3:
                case StorytellerInformation.RunningStreakTeamWonRk2:
                case StorytellerInformation.RunningStreakTeamWonRk1:
                case StorytellerInformation.RunningStreakTeamLostRk3:
                case StorytellerInformation.RunningStreakTeamLostRk2:
                case StorytellerInformation.RunningStreakTeamLostRk1:
                case StorytellerInformation.RunningStreakTeamPointRk3:
                case StorytellerInformation.RunningStreakTeamPointRk2:
                case StorytellerInformation.RunningStreakTeamPointRk1:
                case StorytellerInformation.RunningStreakTeamHomeWonRk3:
                case StorytellerInformation.RunningStreakTeamHomeWonRk2:
                case StorytellerInformation.RunningStreakTeamHomeWonRk1:
                case StorytellerInformation.RunningStreakTeamHomeLostRk3:
                case StorytellerInformation.RunningStreakTeamHomeLostRk2:
                case StorytellerInformation.RunningStreakTeamHomeLostRk1:
                case StorytellerInformation.RunningStreakTeamHomePointRk3:
                case StorytellerInformation.RunningStreakTeamHomePointRk2:
                case StorytellerInformation.RunningStreakTeamHomePointRk1:
                case StorytellerInformation.RunningStreakTeamGuestWonRk3:
                case StorytellerInformation.RunningStreakTeamGuestWonRk2:
                case StorytellerInformation.RunningStreakTeamGuestWonRk1:
                case StorytellerInformation.RunningStreakTeamGuestLostRk3:
                case StorytellerInformation.RunningStreakTeamGuestLostRk2:
                case StorytellerInformation.RunningStreakTeamGuestLostRk1:
                case StorytellerInformation.RunningStreakTeamGuestPointRk3:
                case StorytellerInformation.RunningStreakTeamGuestPointRk2:
                case StorytellerInformation.RunningStreakTeamGuestPointRk1:
                    return true;
                // The explicit false cases from here down give the same result as the default
                // branch, so they document the mapping rather than change it.
                case StorytellerInformation.HeaviestPlayer:
                    return false;
                case StorytellerInformation.TallestPlayer:
                    return false;
                case StorytellerInformation.OldestPlayer:
                    return false;
                case StorytellerInformation.YoungestPlayer:
                    return false;
                case StorytellerInformation.OldestScorer:
                    return false;
                case StorytellerInformation.YoungestScorer:
                    return false;
                case StorytellerInformation.ScoringLeader:
                    return false;
                case StorytellerInformation.GoalScoringLeader:
                    return false;
                case StorytellerInformation.AssistLeader:
                    return false;
                case StorytellerInformation.PowerplayWorst:
                    return false;
                case StorytellerInformation.BoxplayWorst:
                    return false;
                case StorytellerInformation.ScoringEfficiencyWorst:
                    return false;
                case StorytellerInformation.GoalkeepingWorst:
                    return false;
                case StorytellerInformation.AttendanceWorst:
                    return false;
                case StorytellerInformation.PowerplayLeader:
                    return false;
                case StorytellerInformation.BoxplayLeader:
                    return false;
                case StorytellerInformation.ScoringEfficiencyLeader:
                    return false;
                case StorytellerInformation.GoalkeepingLeader:
                    return false;
                case StorytellerInformation.AttendanceLeader:
                    return false;
                case StorytellerInformation.PointStreakRk3:
                    return false;
                case StorytellerInformation.PointStreakRk2:
                    return false;
                case StorytellerInformation.PointStreakRk1:
                    return false;
                case StorytellerInformation.GoalStreakRk3:
                    return false;
                case StorytellerInformation.GoalStreakRk2:
                    return false;
                case StorytellerInformation.GoalStreakRk1:
                    return false;
                case StorytellerInformation.AssistStreakRk3:
                    return false;
                case StorytellerInformation.AssistStreakRk2:
                    return false;
                case StorytellerInformation.AssistStreakRk1:
                    return false;
                // The hot lists, HottestTeam, ColdestTeam, the trailing entries, PublishedTexts
                // and all four alerts answer false here.
                case StorytellerInformation.HotPlayers:
                    return false;
                case StorytellerInformation.HotTopPlayers:
                    return false;
                case StorytellerInformation.HotGoalies:
                    return false;
                case StorytellerInformation.HotTopGoalies:
                    return false;
                case StorytellerInformation.HottestTeam:
                    return false;
                case StorytellerInformation.ColdestTeam:
                    return false;
                case StorytellerInformation.ScoringTrailing:
                    return false;
                case StorytellerInformation.LeadingTrailing:
                    return false;
                case StorytellerInformation.PublishedTexts:
                    return false;
                case StorytellerInformation.GoalAlert:
                    return false;
                case StorytellerInformation.PeriodAlert:
                    return false;
                case StorytellerInformation.Attendance:
                    return false;
                case StorytellerInformation.MPAlert:
                    return false;
                case StorytellerInformation.GameEndAlert:
                    return false;
                // Unlike NeedsOfficialStatistics and NeedsTeamRosters, an unlisted value returns
                // false instead of throwing, so an enum member without a case is treated as not
                // needing an overview.
                default:
                    return false;
            }
        }

        /// <summary>
        /// Returns true for the player streak ranks, the four hot lists, HottestTeam and
        /// ColdestTeam, the overall team streaks, GoalAlert, PeriodAlert and the KeyToTheGame
        /// ranks. It returns false for every other listed value and, through default, for anything
        /// unlisted. For example, LosingStreakRk2 is true, while LosingStreakHomeRk2 and
        /// LosingStreakGuestRk2 are false.
        /// </summary>
        public static bool NeedGames(this StorytellerInformation e)
        {
            // Each value has its own case and return, in the same order as the first two methods.
            switch (e)
            {
                // The player attributes, scorer ages, season Leader and Worst entries,
                // LastFiveGames and BroadcastedGames are all false here.
                case StorytellerInformation.HeaviestPlayer:
                    return false;
                case StorytellerInformation.TallestPlayer:
                    return false;
                case StorytellerInformation.OldestPlayer:
                    return false;
                case StorytellerInformation.YoungestPlayer:
                    return false;
                case StorytellerInformation.OldestScorer:
                    return false;
                case StorytellerInformation.YoungestScorer:
                    return false;
                case StorytellerInformation.ScoringLeader:
                    return false;
                case StorytellerInformation.GoalScoringLeader:
                    return false;
                case StorytellerInformation.AssistLeader:
                    return false;
                case StorytellerInformation.PowerplayWorst:
                    return false;
                case StorytellerInformation.BoxplayWorst:
                    return false;
                case StorytellerInformation.ScoringEfficiencyWorst:
                    return false;
                case StorytellerInformation.GoalkeepingWorst:
                    return false;
                case StorytellerInformation.AttendanceWorst:
                    return false;
                case StorytellerInformation.LastFiveGames:
                    return false;
                case StorytellerInformation.BroadcastedGames:
                    return false;
                case StorytellerInformation.PowerplayLeader:
                    return false;
                case StorytellerInformation.BoxplayLeader:
                    return false;
                case StorytellerInformation.ScoringEfficiencyLeader:
                    return false;
                case StorytellerInformation.GoalkeepingLeader:
                    return false;
                case StorytellerInformation.AttendanceLeader:
                    return false;
                // The twelve player streak ranks are true, which matches their answers in
                // NeedsOfficialStatistics.
                case StorytellerInformation.PointStreakRk3:
                    return true;
                case StorytellerInformation.PointStreakRk2:
                    return true;
                case StorytellerInformation.PointStreakRk1:
                    return true;
                case StorytellerInformation.GoalStreakRk3:
                    return true;
                case StorytellerInformation.GoalStreakRk2:
                    return true;
                case StorytellerInformation.GoalStreakRk1:
                    return true;
                case StorytellerInformation.AssistStreakRk3:
                    return true;
                case StorytellerInformation.AssistStreakRk2:
                    return true;
                case StorytellerInformation.AssistStreakRk1:
                    return true;
                case StorytellerInformation.RunningStreakRk3:
                    return true;
                case StorytellerInformation.RunningStreakRk2:
                    return true;
                case StorytellerInformation.RunningStreakRk1:
                    return true;
                // All four hot lists are true regardless of the Top prefix. HottestTeam and
                // ColdestTeam are true here as well, and this is the only source method that flags
                // them.
                case StorytellerInformation.HotPlayers:
                    return true;
                case StorytellerInformation.HotTopPlayers:
                    return true;
                case StorytellerInformation.HotGoalies:
                    return true;
                case StorytellerInformation.HotTopGoalies:
                    return true;
                case StorytellerInformation.HottestTeam:
                    return true;
                case StorytellerInformation.ColdestTeam:
                    return true;
                case StorytellerInformation.LosingStreakRk3:
                    return true;
                case StorytellerInformation.LosingStreakRk2:
                    return true;
                case StorytellerInformation.LosingStreakRk1:
                    return true;
                case StorytellerInformation.PointStreakTeamRk3:
                    return true;
                case StorytellerInformation.PointStreakTeamRk2:
                    return true;
                case StorytellerInformation.PointStreakTeamRk1:
                    return true;
                case StorytellerInformation.WinningStreakInclOtGwsRk3:
                    return true;
                case StorytellerInformation.WinningStreakInclOtGwsRk2:
                    return true;
                case StorytellerInformation.WinningStreakInclOtGwsRk1:
                    return true;
                case StorytellerInformation.WinningStreak3:
                    return true;
                case StorytellerInformation.WinningStreak2:
                    return true;
                case StorytellerInformation.WinningStreak1:
                    return true;
                // ScoringTrailing, LeadingTrailing and PublishedTexts are false, while GoalAlert
                // right after them is true.
                case StorytellerInformation.ScoringTrailing:
                    return false;
                case StorytellerInformation.LeadingTrailing:
                    return false;
                case StorytellerInformation.PublishedTexts:
                    return false;
                case StorytellerInformation.GoalAlert:
                    return true;
                // The Home and Guest team streaks answer false here, although NeedOverview answers
                // true for them, so an overview is the only source these values flag.
                case StorytellerInformation.LosingStreakHomeRk3:
                    return false;
                case StorytellerInformation.LosingStreakHomeRk2:
                    return false;
                case StorytellerInformation.LosingStreakHomeRk1:
                    return false;
                case StorytellerInformation.PointStreakTeamHomeRk3:
                    return false;
                case StorytellerInformation.PointStreakTeamHomeRk2:
                    return false;
                case StorytellerInformation.PointStreakTeamHomeRk1:
                    return false;
                case StorytellerInformation.WinningStreakHomeInclOtGwsRk3:
                    return false;
                case StorytellerInformation.WinningStreakHomeInclOtGwsRk2:
                    return false;
                case StorytellerInformation.WinningStreakHomeInclOtGwsRk1:
                    return false;
                case StorytellerInformation.WinningStreakHome3:
                    return false;
                case StorytellerInformation.WinningStreakHome2:
                    return false;
                case StorytellerInformation.WinningStreakHome1:
                    return false;
                case StorytellerInformation.LosingStreakGuestRk3:
                    return false;
                case StorytellerInformation.LosingStreakGuestRk2:
                    return false;
                case StorytellerInformation.LosingStreakGuestRk1:
                    return false;
                case StorytellerInformation.PointStreakTeamGuestRk3:
                    return false;
                case StorytellerInformation.PointStreakTeamGuestRk2:
                    return false;
                case StorytellerInformation.PointStreakTeamGuestRk1:
                    return false;
                case StorytellerInformation.WinningStreakGuestInclOtGwsRk3:
                    return false;
                case StorytellerInformation.WinningStreakGuestInclOtGwsRk2:
                    return false;
                case StorytellerInformation.WinningStreakGuestInclOtGwsRk1:
                    return false;
                case StorytellerInformation.WinningStreakGuest3:
                    return false;
                case StorytellerInformation.WinningStreakGuest2:
                    return false;
                case StorytellerInformation.WinningStreakGuest1:
                    return false;
                // PeriodAlert and the six KeyToTheGame ranks are true. GameTopScorers, the Matchup
                // entries and every RunningStreakTeam value after them are false.
                case StorytellerInformation.PeriodAlert:
                    return true;
                case StorytellerInformation.KeyToTheGame6:
                    return true;
                case StorytellerInformation.KeyToTheGame5:
                    return true;
                case StorytellerInformation.KeyToTheGame4:
                    return true;
                case StorytellerInformation.KeyToTheGame3:
                    return true;
                case StorytellerInformation.KeyToTheGame2:
                    return true;
                case StorytellerInformation.KeyToTheGame1:
                    return true;
                case StorytellerInformation.GameTopScorers:
                    return false;
                case StorytellerInformation.Matchup4:
                    return false;
                case StorytellerInformation.Matchup3:
                    return false;
                case StorytellerInformation.Matchup2:
                    return false;
                case StorytellerInformation.Matchup1:
                    return false;
                case StorytellerInformation.RunningStreakTeamWonRk3:
                    return false;
                case StorytellerInformation.RunningStreakTeamWonRk2:
                    return false;
                case StorytellerInformation.RunningStreakTeamWonRk1:
                    return false;
                case StorytellerInformation.RunningStreakTeamLostRk3:
                    return false;
                case StorytellerInformation.RunningStreakTeamLostRk2:
                    return false;
                case StorytellerInformation.RunningStreakTeamLostRk1:
                    return false;
                case StorytellerInformation.RunningStreakTeamPointRk3:
                    return false;
                case StorytellerInformation.RunningStreakTeamPointRk2:
                    return false;
                case StorytellerInformation.RunningStreakTeamPointRk1:
                    return false;
                case StorytellerInformation.RunningStreakTeamHomeWonRk3:
                    return false;
                case StorytellerInformation.RunningStreakTeamHomeWonRk2:
                    return false;
                case StorytellerInformation.RunningStreakTeamHomeWonRk1:
                    return false;
                case StorytellerInformation.RunningStreakTeamHomeLostRk3:
                    return false;
                case StorytellerInformation.RunningStreakTeamHomeLostRk2:
                    return false;
                case StorytellerInformation.RunningStreakTeamHomeLostRk1:
                    return false;
                case StorytellerInformation.RunningStreakTeamHomePointRk3:
                    return false;
                case StorytellerInformation.RunningStreakTeamHomePointRk2:
                    return false;
                case StorytellerInformation.RunningStreakTeamHomePointRk1:
                    return false;
                case StorytellerInformation.RunningStreakTeamGuestWonRk3:
                    return false;
                case StorytellerInformation.RunningStreakTeamGuestWonRk2:
                    return false;
                case StorytellerInformation.RunningStreakTeamGuestWonRk1:
                    return false;
                case StorytellerInformation.RunningStreakTeamGuestLostRk3:
                    return false;
                case StorytellerInformation.RunningStreakTeamGuestLostRk2:
                    return false;
                case StorytellerInformation.RunningStreakTeamGuestLostRk1:
                    return false;
                case StorytellerInformation.RunningStreakTeamGuestPointRk3:
                    return false;
                case StorytellerInformation.RunningStreakTeamGuestPointRk2:
                    return false;
                case StorytellerInformation.RunningStreakTeamGuestPointRk1:
                    return false;
                case StorytellerInformation.Attendance:
                    return false;
                case StorytellerInformation.MPAlert:
                    return false;
                case StorytellerInformation.GameEndAlert:
                    return false;
                // Like NeedOverview, this method returns false for an unlisted value instead of
                // throwing.
                default:
                    return false;
            }
        }

        /// <summary>
        /// Every case returns true, so this method never yields false: it either confirms
        /// membership or throws. For example, PointStreakTeamHomeRk1 returns true, while
        /// LosingStreakHomeRk1, WinningStreakHome1, any RunningStreakTeam value, Attendance,
        /// MPAlert and GameEndAlert reach default and throw.
        /// </summary>
        public static bool IsOther(this StorytellerInformation e)
        {
            // Because false is never produced, a caller that wants a plain yes or no for every
            // value has to catch NotImplementedException.
            switch (e)
            {
                // Every value that comes before GoalAlert in the other switches is listed here
                // with true. That includes OldestScorer and YoungestScorer, which are false in all
                // four source methods.
                case StorytellerInformation.HeaviestPlayer:
                    return true;
                case StorytellerInformation.TallestPlayer:
                    return true;
                case StorytellerInformation.OldestPlayer:
                    return true;
                case StorytellerInformation.YoungestPlayer:
                    return true;
                case StorytellerInformation.OldestScorer:
                    return true;
                case StorytellerInformation.YoungestScorer:
                    return true;
                case StorytellerInformation.ScoringLeader:
                    return true;
                case StorytellerInformation.GoalScoringLeader:
                    return true;
                case StorytellerInformation.AssistLeader:
                    return true;
                case StorytellerInformation.PowerplayWorst:
                    return true;
                case StorytellerInformation.BoxplayWorst:
                    return true;
                case StorytellerInformation.ScoringEfficiencyWorst:
                    return true;
                case StorytellerInformation.GoalkeepingWorst:
                    return true;
                case StorytellerInformation.AttendanceWorst:
                    return true;
                case StorytellerInformation.LastFiveGames:
                    return true;
                case StorytellerInformation.BroadcastedGames:
                    return true;
                case StorytellerInformation.PowerplayLeader:
                    return true;
                case StorytellerInformation.BoxplayLeader:
                    return true;
                case StorytellerInformation.ScoringEfficiencyLeader:
                    return true;
                case StorytellerInformation.GoalkeepingLeader:
                    return true;
                case StorytellerInformation.AttendanceLeader:
                    return true;
                case StorytellerInformation.PointStreakRk3:
                    return true;
                case StorytellerInformation.PointStreakRk2:
                    return true;
                case StorytellerInformation.PointStreakRk1:
                    return true;
                case StorytellerInformation.GoalStreakRk3:
                    return true;
                case StorytellerInformation.GoalStreakRk2:
                    return true;
                case StorytellerInformation.GoalStreakRk1:
                    return true;
                case StorytellerInformation.AssistStreakRk3:
                    return true;
                case StorytellerInformation.AssistStreakRk2:
                    return true;
                case StorytellerInformation.AssistStreakRk1:
                    return true;
                case StorytellerInformation.RunningStreakRk3:
                    return true;
                case StorytellerInformation.RunningStreakRk2:
                    return true;
                case StorytellerInformation.RunningStreakRk1:
                    return true;
                case StorytellerInformation.HotPlayers:
                    return true;
                case StorytellerInformation.HotTopPlayers:
                    return true;
                case StorytellerInformation.HotGoalies:
                    return true;
                case StorytellerInformation.HotTopGoalies:
                    return true;
                case StorytellerInformation.HottestTeam:
                    return true;
                case StorytellerInformation.ColdestTeam:
                    return true;
                case StorytellerInformation.LosingStreakRk3:
                    return true;
                case StorytellerInformation.LosingStreakRk2:
                    return true;
                case StorytellerInformation.LosingStreakRk1:
                    return true;
                case StorytellerInformation.PointStreakTeamRk3:
                    return true;
                case StorytellerInformation.PointStreakTeamRk2:
                    return true;
                case StorytellerInformation.PointStreakTeamRk1:
                    return true;
                case StorytellerInformation.WinningStreakInclOtGwsRk3:
                    return true;
                case StorytellerInformation.WinningStreakInclOtGwsRk2:
                    return true;
                case StorytellerInformation.WinningStreakInclOtGwsRk1:
                    return true;
                case StorytellerInformation.WinningStreak3:
                    return true;
                case StorytellerInformation.WinningStreak2:
                    return true;
                case StorytellerInformation.WinningStreak1:
                    return true;
                case StorytellerInformation.ScoringTrailing:
                    return true;
                case StorytellerInformation.LeadingTrailing:
                    return true;
                case StorytellerInformation.PublishedTexts:
                    return true;
                case StorytellerInformation.GoalAlert:
                    return true;
                // Of the Home and Guest team streaks, only the PointStreakTeam ranks are listed;
                // the home and guest losing and winning streak values have no case here.
                case StorytellerInformation.PointStreakTeamHomeRk3:
                    return true;
                case StorytellerInformation.PointStreakTeamHomeRk2:
                    return true;
                case StorytellerInformation.PointStreakTeamHomeRk1:
                    return true;
                case StorytellerInformation.PointStreakTeamGuestRk3:
                    return true;
                case StorytellerInformation.PointStreakTeamGuestRk2:
                    return true;
                case StorytellerInformation.PointStreakTeamGuestRk1:
                    return true;
                // PeriodAlert is listed, but the other alerts after it in the enum cases, MPAlert
                // and GameEndAlert, are not.
                case StorytellerInformation.PeriodAlert:
                    return true;
                case StorytellerInformation.KeyToTheGame6:
                    return true;
                case StorytellerInformation.KeyToTheGame5:
                    return true;
                case StorytellerInformation.KeyToTheGame4:
                    return true;
                case StorytellerInformation.KeyToTheGame3:
                    return true;
                case StorytellerInformation.KeyToTheGame2:
                    return true;
                case StorytellerInformation.KeyToTheGame1:
                    return true;
                case StorytellerInformation.GameTopScorers:
                    return true;
                // Matchup4 to Matchup1 are the last listed values; nothing that follows them in
                // the other switches has a case here.
                case StorytellerInformation.Matchup4:
                    return true;
                case StorytellerInformation.Matchup3:
                    return true;
                case StorytellerInformation.Matchup2:
                    return true;
                case StorytellerInformation.Matchup1:
                    return true;
                // Throws NotImplementedException with the value's name as its message; for
                // example, RunningStreakTeamWonRk1 ends here.
                default:
                    throw new NotImplementedException(e.ToString());
            }
        }
    }
}
