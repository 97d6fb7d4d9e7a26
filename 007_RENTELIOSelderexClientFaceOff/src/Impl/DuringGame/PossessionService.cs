/*
 * Reads possession, face-off and icing statistics from the shared local game file, for the home or
 * guest team, either for one period or for the whole game. It also records possession team changes
 * and zone changes as action events through the game file writer. Each recording method writes to
 * the file first and then publishes Prism events, so the event list and views refresh. New changes
 * take the current time in period and the intermission service's current period unless the caller
 * passes them. Zone neighbourhood and offensive or defensive zones are worked out from the period
 * data.
 */
using System;
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.FaceOff.Contracts.DuringGame;
using RENTELIO.Selderex.Client.FaceOff.Events;
using RENTELIO.Selderex.Client.FaceOff.Types;
using RENTELIO.Statistics.SingleGame.FaceOff.Domain;
using Unity;
using GameEnums = RENTELIO.Base.Enums.GameEnums;
using TeamExtensions = RENTELIO.Selderex.Client.Common.CommonTypes.TeamExtensions;
using PeriodLookup = RENTELIO.Selderex.Client.Common.CommonTypes.PeriodLookup;

namespace RENTELIO.Selderex.Client.FaceOff.Impl.DuringGame
{
    public class PossessionService : FaceOffImplementationBase, IPossessionService
    {
        #region ctor


        /// <summary>
        /// Resolved once in the constructor; it supplies the current period for new team and zone
        /// changes.
        /// </summary>
        private IIntermissionService _IntermissionService;

        public PossessionService(IUnityContainer c)
        {
            this._IntermissionService = c.Resolve<IIntermissionService>();
        }

        #endregion ctor

        public override void performInit()
        {
        }

        /// <summary>
        /// Gate for SetCurrentTeam and SetCurrentZone. When possession is off in the game setup,
        /// both return null and write nothing.
        /// </summary>
        public bool UsePossession => this.LocalGameFile.Game.Setup.Possession.Use;

        /// <summary>
        /// Returns an empty display when no statistics exist yet. When no period row matches, it
        /// falls back to the whole-game totals. A null periodnumber matches no row, because the
        /// lifted int comparison with null is false, so it also yields the totals. Two rows with
        /// the same number make SingleOrDefault throw.
        /// </summary>
        public PossessionDisplay GetPossessionTime(int? periodnumber, GameEnums.HomeGuest t)
        {
            PossessionDisplay pd = new PossessionDisplay();
            if (this.LocalGameFile.Game.Statistics == null)
                return pd;

            // The home and guest branches differ only in which team statistics they read, so a
            // change to one must be mirrored in the other.
            if (t == GameEnums.HomeGuest.Home)
            {
                Statistics.SingleGame.FaceOff.Statistics.TeamPeriod teamperiod =
                    LocalGameFile.Game.Statistics.HomeStat.PeriodStat.SingleOrDefault(x => x.Period.Number == periodnumber);

                if (teamperiod != null)
                {
                    pd.DefPoss = teamperiod.PossessionSummary.DefensiveTimeForDisplay;
                    pd.OffPoss = teamperiod.PossessionSummary.OffensiveTimeForDisplay;
                    pd.NeuPoss = teamperiod.PossessionSummary.NeutralTimeForDisplay;
                }
                else return GetTotalPossessionTime(t);
            }
            else
            {
                Statistics.SingleGame.FaceOff.Statistics.TeamPeriod teamperiod =
                    LocalGameFile.Game.Statistics.GuestStat.PeriodStat.SingleOrDefault(x => x.Period.Number == periodnumber);

                if (teamperiod != null)
                {
                    pd.DefPoss = teamperiod.PossessionSummary.DefensiveTimeForDisplay;
                    pd.OffPoss = teamperiod.PossessionSummary.OffensiveTimeForDisplay;
                    pd.NeuPoss = teamperiod.PossessionSummary.NeutralTimeForDisplay;
                }
                else return GetTotalPossessionTime(t);
            }

            return pd;
        }

        /// <summary>
        /// Whole-game possession summary, used both directly and as the fallback of
        /// GetPossessionTime.
        /// </summary>
        public PossessionDisplay GetTotalPossessionTime(GameEnums.HomeGuest t)
        {
            PossessionDisplay pd = new PossessionDisplay();
            if (t == GameEnums.HomeGuest.Home)
            {
                pd.DefPoss = LocalGameFile.Game.Statistics.HomeStat.PossessionSummary.DefensiveTimeForDisplay;
                pd.OffPoss = LocalGameFile.Game.Statistics.HomeStat.PossessionSummary.OffensiveTimeForDisplay;
                pd.NeuPoss = LocalGameFile.Game.Statistics.HomeStat.PossessionSummary.NeutralTimeForDisplay;
            }
            else
            {
                pd.DefPoss = LocalGameFile.Game.Statistics.GuestStat.PossessionSummary.DefensiveTimeForDisplay;
                pd.OffPoss = LocalGameFile.Game.Statistics.GuestStat.PossessionSummary.OffensiveTimeForDisplay;
                pd.NeuPoss = LocalGameFile.Game.Statistics.GuestStat.PossessionSummary.NeutralTimeForDisplay;
            }

            return pd;
        }

        /// <summary>
        /// Only a period that exists in the game file and reports actions counts; an unknown number
        /// gives false.
        /// </summary>
        public bool PeriodHasStatistics(int periodnumber)
        {
            Period p = LocalGameFile.Game.Periods.FirstOrDefault(x => x.Number == periodnumber);
            return p != null && p.HasActions;
        }


        /// <summary>
        /// A null period returns the whole-game face-off stats; otherwise the period row with that
        /// number is translated.
        /// </summary>
        public FaceOffStatsDisplay GetFaceOffs(int? periodnumber, GameEnums.HomeGuest t)
        {
            if (t == GameEnums.HomeGuest.Home)
            {
                if (periodnumber.HasValue == false)
                    return LocalGameFile.Game.Statistics.HomeStat.TranslateFaceOff();
                return LocalGameFile.Game.Statistics.HomeStat.PeriodStat.SingleOrDefault(x => x.Period.Number == periodnumber)
                                    .TranslateFaceOff();
            }
            else
            {
                if (periodnumber.HasValue == false)
                    return LocalGameFile.Game.Statistics.GuestStat.TranslateFaceOff();
                return LocalGameFile.Game.Statistics.GuestStat.PeriodStat.SingleOrDefault(x => x.Period.Number == periodnumber)
                                    .TranslateFaceOff();
            }
        }

        /// <summary>
        /// Same lookup as GetFaceOffs, applied to icing statistics.
        /// </summary>
        public IcingStatsDisplay GetIcings(int? periodnumber, GameEnums.HomeGuest t)
        {
            if (t == GameEnums.HomeGuest.Home)
            {
                if (periodnumber.HasValue == false)
                    return LocalGameFile.Game.Statistics.HomeStat.TranslateIcing();
                return LocalGameFile.Game.Statistics.HomeStat.PeriodStat.SingleOrDefault(x => x.Period.Number == periodnumber.Value)
                                    .TranslateIcing();
            }
            else
            {
                if (periodnumber.HasValue == false)
                    return LocalGameFile.Game.Statistics.GuestStat.TranslateIcing();
                return LocalGameFile.Game.Statistics.GuestStat.PeriodStat
                                    .SingleOrDefault(x => x.Period.Number == periodnumber.Value).TranslateIcing();
            }
        }

        /// <summary>
        /// Sets the team of a caller-built change, writes it, and tells the event list to refresh.
        /// Any value other than Home, null included, selects the guest team.
        /// </summary>
        public void InsertTeamChange(PossTeamChanged tc, GameEnums.HomeGuest? team)
        {
            tc.Team = team == GameEnums.HomeGuest.Home
                          ? TeamExtensions.Translate(this.LocalGameFile.Game.HomeTeam)
                          : TeamExtensions.Translate(this.LocalGameFile.Game.GuestTeam);
            LocalGameFileWriter.WriteActionEvent(tc);
            this.FireEvent<EventsListChangedEvent>();
        }

        /// <summary>
        /// Maps the possession helper's team to home or guest; returns null while no team holds
        /// possession.
        /// </summary>
        public GameEnums.HomeGuest? GetCurrentTeam()
        {
            var team = LocalGameFile.Game.Helper.Possession.TeamInPossession;
            if (team == null)
                return null;

            return TeamExtensions.Translate(team).IsHome
                       ? GameEnums.HomeGuest.Home
                       : GameEnums.HomeGuest.Guest;
        }

        /// <summary>
        /// A null team writes nothing: it only publishes a TeamChangedEvent with SetToNull and
        /// returns null. Otherwise the time defaults to the current time in period and the period
        /// defaults to the intermission service's current period.
        /// </summary>
        public PossTeamChanged SetCurrentTeam(GameEnums.HomeGuest? team, PeriodLookup period, int? time = null, bool notifyList = true)
        {
            if (UsePossession == false)
                return null;

            if (team.HasValue == false)
            {
                var e = new TeamChangedEvent { SetToNull = true };
                this.FireEvent(e);
                return null;
            }

            PossTeamChanged ptc = new PossTeamChanged
                                  {
                                      GameTime = time.HasValue ? time.Value : _GameTimeService.TimeInPeriod,
                                      Period = period == null ? _IntermissionService.CurrentPeriod : period,
                                      Team = team == GameEnums.HomeGuest.Home
                                                 ? TeamExtensions.Translate(this.LocalGameFile.Game.HomeTeam)
                                                 : TeamExtensions.Translate(this.LocalGameFile.Game.GuestTeam)
                                  };
            LocalGameFileWriter.WriteActionEvent(ptc);
            // With notifyList false, the list refresh is skipped, but the TeamChangedEvent below
            // still fires.
            if(notifyList)
                this.FireEvent<EventsListChangedEvent>();

            this.FireEvent<TeamChangedEvent>();

            return ptc;
        }

   
        /// <summary>
        /// If the possession helper has no current zone, the result is Neutral.
        /// </summary>
        public GameEnums.Zone GetCurrentZone()
        {
            Statistics.SingleGame.FaceOff.Domain.Setup.Zone z = LocalGameFile.Game.Helper.Possession.CurrentZone;
            if (z == null)
                return GameEnums.Zone.Neutral;

            return z.Translate().Enum;
        }

        /// <summary>
        /// Unlike SetCurrentTeam, the period is always the current one. The zone object is found by
        /// matching its enum among the setup zones. If no setup zone matches, SingleOrDefault
        /// leaves Zone null, and if two match it throws.
        /// </summary>
        public PossZoneChanged SetCurrentZone(GameEnums.Zone zone, int? time = null)
        {
            if (UsePossession == false)
                return null;

            new ZoneType();
            PossZoneChanged pzc = new PossZoneChanged
            {
                GameTime = time.HasValue ? time.Value : _GameTimeService.TimeInPeriod,
                Period = _IntermissionService.CurrentPeriod,
                Zone = LocalGameFile.Game.Setup.Zones.Select(x => x.Translate()).SingleOrDefault(x => x.Enum == zone)
            };

            // The write comes before both events, so a subscriber that reads the game file on
            // notification finds the new change.
            LocalGameFileWriter.WriteActionEvent(pzc);

            var e = new ZoneChangedEvent {NewZone = zone};
            this.FireEvent(e);

            this.FireEvent<EventsListChangedEvent>();
            return pzc;
        }

        /// <summary>
        /// Only neutral borders the two end zones: Neutral and Left are neighbours, Left and Right
        /// are not, and a zone is never its own neighbour.
        /// </summary>
        public bool ZonesAreNeighbours(GameEnums.Zone z1, GameEnums.Zone z2)
        {
            if (z1 == z2)
                return false;
            if (z1 == GameEnums.Zone.Neutral || z2 == GameEnums.Zone.Neutral)
                return true;

            return false;
        }

        /// <summary>
        /// The period with this number decides which end is offensive for the team; the defensive
        /// lookup below works the same way.
        /// </summary>
        public GameEnums.Zone GetOffensiveZone(GameEnums.HomeGuest t, int period)
        {
            Period p = LocalGameFile.Game.Periods.FirstOrDefault(x => x.Number == period);
            return p.GetOffensiveZone(t);
        }

        public GameEnums.Zone GetDefensiveZone(GameEnums.HomeGuest t, int period)
        {
            Period p = LocalGameFile.Game.Periods.FirstOrDefault(x => x.Number == period);
            return p.GetDefensiveZone(t);
        }

        /// <summary>
        /// Delegated to the game file's event helper.
        /// </summary>
        public bool PeriodHasZoneChanges(int period)
        {
            return this.LocalGameFile.Game.Helper.Event.PeriodHasZoneChanges(period);
        }

    }
}
