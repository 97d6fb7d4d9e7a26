/*
 * Lists game file event kinds with implicit values from 0 to 27 by position, so inserting or
 * reordering members shifts the numbers.
 */
namespace RENTELIO.Statistics.SingleGame.Game
{
    public enum GameFileEvent
    {
        Player, TeamOfficial, Referee, JerseyNumber, TeamRoster, GameReferees, GameOfficials, PlayerTag, GameStatus, Period, DeletePeriod, Goal, Penalty, PenaltyShot, GKSubst, Timeout, GameTime, GWS, GKStat, Notes, BestPlayer, PlayerStat, GameInfo, PublishReport, GameBreak, PlayerSummary, PeriodSetup, Suspended
    }
}
