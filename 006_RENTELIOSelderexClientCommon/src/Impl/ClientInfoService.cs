/*
 * Builds display summaries for the client: game state, period, score and latest goals from the
 * main game file, and shot statistics per team from the home and guest shot files. Each property
 * goes through a ServiceLayerBase helper and reads only its Value. When the needed file is
 * missing, the result is the default null and the helper's error message is dropped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes.GameInformation;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Statistics.SingleGame.Game.Display;
using RENTELIO.Statistics.SingleGame.Game.Domain;

namespace RENTELIO.Selderex.Client.Common.Impl
{
    public class ClientInfoService : ClientCommonImplBase, IClientInfoService
    {
        protected override void performInit()
        {
        }

        public GameClientInfo GameClientInfo
        {
            get
            {
                // Only Value is read, so when no game file is loaded the caller gets null and the
                // error added by CallGame is not passed on.
                return CallGame( g =>
                {
                    // A game with no periods also yields null, since there is no current period to
                    // show.
                    if ( g.Periods.Any() )
                    {
                        // The period with the highest Number counts as current; with periods 1, 2
                        // and 3 present, period 3 is used whatever its status.
                        var currentPeriod = g.Periods.OrderByDescending( x => x.Number ).First();

                        // An Official game shows the status description alone, and every other
                        // status is prefixed with "Game ". For each side, the first goal of that
                        // team in DisplayListDescending is shown; FirstOrDefault gives null when a
                        // team has no goal, and GetGoalDisplay turns that into an empty string.
                        return new GameClientInfo
                        {
                            CurrentPeriodFull = string.Format( "Period {0} {1}", currentPeriod.Name, currentPeriod.Status.ToEnumDescription() ),
                            GameStatus = g.Status == GameEnums.GameStatus.Official ? g.Status.ToEnumDescription() : string.Format( "Game {0}", g.Status.ToEnumDescription() ),
                            PeriodResult = string.Format( "({0})", g.Statistics.PeriodResultDisplay ),
                            Result = g.Statistics.ResultDisplay,
                            TeamsShort = string.Format( "{0} - {1}", g.HomeTeam.Shortname, g.GuestTeam.Shortname ),
                            LatestHomeGoal = GetGoalDisplay( g.DisplayListDescending.FirstOrDefault( x => x.Type == DisplayEventType.Goal && x.TeamIsHome == true ) as DisplayEventGoal ),
                            LatestGuestGoal = GetGoalDisplay( g.DisplayListDescending.FirstOrDefault( x => x.Type == DisplayEventType.Goal && x.TeamIsHome == false ) as DisplayEventGoal )
                        };
                    }

                    return null;
                } ).Value;
            }
        }

        /// <summary>
        /// Builds a team shortname, period time, result and jersey list for one goal, or an empty
        /// string for null.
        /// </summary>
        string GetGoalDisplay( DisplayEventGoal goal )
        {
            if( goal == null )
            {
                return string.Empty;
            }

            // Scorer is dereferenced without a check, unlike the two assists.
            var scorer = goal.Scorer.Jerseynumber.ToString();
            var assist1 = goal.Assist1 != null ? goal.Assist1.Jerseynumber.ToString() : string.Empty;
            var assist2 = goal.Assist2 != null ? goal.Assist2.Jerseynumber.ToString() : string.Empty;
            List<string> jstring = new List<string>();
            jstring.Add( scorer );
            // Absent assists are left out so the list has no empty entries: scorer 17, first
            // assist 9 and no second assist gives the list "17, 9" inside the parentheses.
            if( assist1 != string.Empty )
                jstring.Add( assist1 );
            if( assist2 != string.Empty )
                jstring.Add( assist2 );
            return string.Format( "{0} {1} {2} ({3})", goal.Team.Shortname, goal.TimeInPeriodDisplay, goal.ResultDisplay, string.Join(", ",jstring) );
        }

        public ShotClientInfo ShotsHomeInfo
        {
            get
            {
                // Both shot properties map the same five statistics, from HomeStat here and
                // GuestStat below; Value is null when that team's shot file is absent.
                return CallShotsHome( g => new ShotClientInfo
                {
                    SSGDisplay = g.Statistics.HomeStat.SSGFullDisplay,
                    SPGDisplay = g.Statistics.HomeStat.SPGFullDisplay,
                    SBLDisplay = g.Statistics.HomeStat.SBLFullDisplay,
                    BDCKDisplay = g.Statistics.HomeStat.BDCKFullDisplay,
                    PPShotsDisplay = g.Statistics.HomeStat.PPShotsFullDisplay
                } ).Value;
            }
        }

        public ShotClientInfo ShotsGuestInfo
        {
            get
            {
                return CallShotsGuest( g => new ShotClientInfo
                {
                    SSGDisplay = g.Statistics.GuestStat.SSGFullDisplay,
                    SPGDisplay = g.Statistics.GuestStat.SPGFullDisplay,
                    SBLDisplay = g.Statistics.GuestStat.SBLFullDisplay,
                    BDCKDisplay = g.Statistics.GuestStat.BDCKFullDisplay,
                    PPShotsDisplay = g.Statistics.GuestStat.PPShotsFullDisplay
                } ).Value;
            }
        }
    }
}
