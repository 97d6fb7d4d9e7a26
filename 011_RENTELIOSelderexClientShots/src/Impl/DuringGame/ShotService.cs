/*
 * Implements the shot-tracking service for one team's client: it answers which input fields each
 * action type needs, builds sorted and validated display and drawing lists, and saves or deletes
 * actions in the local game file. A file-change subscription set up in performInit drives
 * background work. Changes from the opposing shots client copy missing against-events through
 * compareAgainstEvents, and face-off file changes may create possible giveaways or takeaways from
 * the latest team change. Data from other clients is read through CallOtherShotsClient, CallGame
 * and CallFaceOff, whose results carry HasError and are skipped on error. The rink size properties
 * must be set before any position is computed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Prism.Events;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.CommonTypes.Positions;
using RENTELIO.Selderex.Client.Common.CommonTypes.SettingsManager;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Client.Shots.Contracts;
using RENTELIO.Selderex.Client.Shots.Events;
using RENTELIO.Selderex.Client.Shots.Types;
using RENTELIO.Statistics.SingleGame.FaceOff.Display;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Client.Shots.Impl.DuringGame
{
    /// <summary>
    /// The home or guest role is read from LocalGameFile.Game on every call rather than stored, so
    /// each check here follows the currently loaded game file.
    /// </summary>
    public class ShotService : ShotImplementationBase, IShotService
    {
        private ISelectTeamService _SelectTeamService;
        /// <summary>
        /// Settings are read on every face-off file change and on every display-list build, so
        /// toggling UsePossibleEvents or ValidateShotTime takes effect on the next call.
        /// </summary>
        private ISettingsService _settingsService;

        public ShotService(ISelectTeamService sts, ISettingsService ss)
        {
            _SelectTeamService = sts;
            _settingsService = ss;
        }

        /// <summary>
        /// The subscription uses ThreadOption.BackgroundThread, so handleInfoClientEventFileChanged
        /// and everything it calls, including file writes, run off the UI thread.
        /// </summary>
        protected override void performInit()
        {
            _EventSubscriptionsService.Subscribe<InfoClientEventFilesChanged>(handleInfoClientEventFileChanged, ThreadOption.BackgroundThread);
        }



        /// <summary>
        /// Returns true only for the opposing team's shots client; our own shots client and every
        /// other client type give false.
        /// </summary>
        private bool isOtherShotClient(ClientEnums.Type ct)
        {
            // A change to the opponent's event file is what counts as the other shot client: the
            // guest client watches ShotsHome and the home client watches ShotsGuest.
            if (ct == ClientEnums.Type.ShotsHome && LocalGameFile.Game.IsGuestClient) { return true; }
            if (ct == ClientEnums.Type.ShotsGuest && LocalGameFile.Game.IsHomeClient) { return true; }
            return false;
        }

        private void checkCanEdit(ActionBase action)
        {
            // Maps the client role to a team type number, home to 1 and guest to 2, and compares
            // it with the action's team type. For example, a guest client saving an action whose
            // team type casts to 1 gets the exception.
            if ((LocalGameFile.Game.IsHomeClient ? 1 : 2) != (int)action.Team.Type)
                throw new MessageException("You cannot edit shots for the other team");
        }

        /// <summary>
        /// Dispatches on which client's file changed. The opposing shots client triggers
        /// against-event copying and then a refresh, the game client only a refresh, and the
        /// face-off client the possible-event logic when that is enabled; other client types are
        /// ignored.
        /// </summary>
        private void handleInfoClientEventFileChanged(InfoClientEventFilesChanged ev)
        {
            if (isOtherShotClient(ev.ClientType))
            {
                // Copying runs before the event fires, so listeners see the new against-events
                // when they refresh.
                compareAgainstEvents();
                FireEvent<ShotsChangedEvent>(new ShotsChangedEvent());
            }
            else if (ev.ClientType == ClientEnums.Type.Game)
            {
                FireEvent<ShotsChangedEvent>(new ShotsChangedEvent());
            }
            else if (ev.ClientType == ClientEnums.Type.FaceOff)
            {
                if (_settingsService.GetSettings().UsePossibleEvents)
                    handleTeamChanges();
            }
        }

        /// <summary>
        /// Save a set of possible events 
        /// 1. When a the team that we are possesion of changes to mirror that action type and zone where the event occured
        /// 2. When the other team gain the puck 
        /// </summary>
        private void handleTeamChanges()
        {
            // Probes the face-off client once; if it reports an error, nothing is created.
            if (this.CallFaceOff(g => g).HasError) return;

            bool ishome = LocalGameFile.Game.IsHomeClient;
            // Our own team as a translated Team, used both for the possession comparison and as
            // the owner of any event created below.
            var team = ishome ? LocalGameFile.Game.HomeTeam.Translate() : LocalGameFile.Game.GuestTeam.Translate();

            var e = this.CallFaceOff(g => g.DisplayList.Where(x => x.Type == GameEnums.EventTypeFO.TeamChange || x.Type == GameEnums.EventTypeFO.FaceOff));
            if (e.HasError) return;
            List<DisplayEventBase> faceOffs = e.Value.Where(x => x.Type == GameEnums.EventTypeFO.FaceOff).ToList();
            // Takes the last team change that does not coincide with a face-off of the same
            // period, time and team, so possession won at a face-off produces no possible event;
            // with no such change the method stops.
            DisplayEventBase teamChange = e.Value.Where(x => x.Type == GameEnums.EventTypeFO.TeamChange && !faceOffs.Any(f => f.PeriodNumber == x.PeriodNumber && f.TimeInPeriod == x.TimeInPeriod && x.Team.Id == f.Team.Id)).LastOrDefault();
            if (teamChange == null) return;

            // Our offensive zone in the team change's period as seen by the face-off client,
            // followed on the next line by the zone the puck was in at that moment.
            var zoneOfTeamChange = this.CallFaceOff(x => ishome ? x.HomeTeam.Helper.GetOffensiveZone(teamChange.Period) : x.GuestTeam.Helper.GetOffensiveZone(teamChange.Period));
            GameEnums.Zone zone = this.CallFaceOff(x => x.Helper.Possession.GetZoneAtTime(teamChange.TimeInPeriod.Value, teamChange.PeriodNumber)).Value;

            // If the team that gained possession is not ours, our team lost the puck.
            bool iLostPossession = false;
            if (team.Id != teamChange.Team.Id)
                iLostPossession = true;

            // Our existing giveaways and takeaways, used below to avoid writing a second event for
            // the same moment.
            List<RENTELIO.Statistics.SingleGame.Shots.Display.DisplayEvent> ea = LocalGameFile.Game.DisplayList.Where(x => x.Team.Id == team.Id &&
                                   x.ActionType != null &&
                                  (x.ActionType.Value == GameEnums.ActionType.GWY || x.ActionType.Value == GameEnums.ActionType.TWY)).ToList();

            //opponent possession the zone must be exactly the other zone from our offensive zone
            bool lostPossession = (iLostPossession && zone == GameEnums.ToOppositeZone(zoneOfTeamChange.Value));

            //our posession the zone must be the same as our offensive zone
            bool gainPossesion = (!iLostPossession && zone == zoneOfTeamChange.Value);


            // Looks for an existing GWY when we lost possession, or an existing TWY when we gained
            // it, at the same period and time. Example: losing the puck in period 2 at time 300
            // while a GWY already sits at period 2, time 300 writes nothing.
            if (!ea.Any(x => (x.ActionType.Value == (iLostPossession ? GameEnums.ActionType.GWY : GameEnums.ActionType.TWY)) && x.PeriodNumber == teamChange.PeriodNumber && x.TimeInPeriod == teamChange.TimeInPeriod.Value))
            {
                // A loss only counts in the zone opposite our offensive zone, and a gain only in
                // our offensive zone; in any other zone neither event is written.
                if (lostPossession)
                    createGWY(teamChange, team, zone);
                else if (gainPossesion)
                    createTWY(teamChange, team, zone);

                // Fires ShotsChangedEvent with a null payload.
                FireEvent((ShotsChangedEvent)null);
            }
        }

        /// <summary>
        /// Builds a possible giveaway (IsPossible true) for our team at the team change's period
        /// and time, placed at the center of the zone, and writes it straight to the local file
        /// without the checks in Save.
        /// </summary>
        private void createGWY(DisplayEventBase pGwy, Team team, GameEnums.Zone zone)
        {
            ActionGiveaway gwy = new ActionGiveaway();
            gwy.Team = team;
            gwy.ActionType = LocalGameFile.Game.Setup.ActionTypes.SingleOrDefault(x => x.Id == GameEnums.ActionType.GWY.ToId()).Translate();
            gwy.IsPossible = true;
            gwy.Period = new Period() { Number = pGwy.PeriodNumber, Type = pGwy.Period.Type };
            // A missing time in period falls back to the formatted value of 0.
            gwy.ShotInfo.GameTime = pGwy.TimeInPeriod.ToRENTELIOGameTimeFormat() ?? 0.ToRENTELIOGameTimeFormat();
            // Takes the center of the zone's start and end coordinates at the current rink size
            // and converts it to stored position form, so CurrentRinkWidth and CurrentRinkHeight
            // must already be set.
            gwy.Position = zone.GetStartEndCoordinates(CurrentRinkWidth, CurrentRinkHeight).GetCenter().ConvertToPositionStore(CurrentRinkWidth, CurrentRinkHeight);
            LocalGameFileWriter.WriteActionEvent(gwy);
        }

        /// <summary>
        /// Mirrors createGWY for a possible takeaway, using the same period, time and position
        /// rules.
        /// </summary>
        private void createTWY(DisplayEventBase pTwy, Team team, GameEnums.Zone zone)
        {
            ActionTakeaway twy = new ActionTakeaway();
            twy.Team = team;
            twy.ActionType = LocalGameFile.Game.Setup.ActionTypes.SingleOrDefault(x => x.Id == GameEnums.ActionType.TWY.ToId()).Translate();
            twy.IsPossible = true;
            twy.Period = new Period() { Number = pTwy.PeriodNumber, Type = pTwy.Period.Type };
            twy.ShotInfo.GameTime = pTwy.TimeInPeriod.ToRENTELIOGameTimeFormat() ?? 0.ToRENTELIOGameTimeFormat();
            twy.Position = zone.GetStartEndCoordinates(CurrentRinkWidth, CurrentRinkHeight).GetCenter().ConvertToPositionStore(CurrentRinkWidth, CurrentRinkHeight);
            LocalGameFileWriter.WriteActionEvent(twy);
        }

        /// <summary>
        /// Compares AgainstActions from the other sides
        /// </summary>
        private void compareAgainstEvents()
        {
            // Reads, from the other shots client, the opposing team's for-actions that have no
            // against counterpart: the home client reads GuestTeam and the guest client reads
            // HomeTeam. On error nothing is copied.
            var e = CallOtherShotsClient(x => LocalGameFile.Game.IsHomeClient ? x.GuestTeam.Helper.Event.ActionsForWithoutAgainst : x.HomeTeam.Helper.Event.ActionsForWithoutAgainst);
            if (e.HasError) return;
            
            foreach (var opponentev in e.Value)
            {
                // Skips opponent events that already have a matching against-event on our side, so
                // repeated file changes do not create duplicates.
                if (LocalGameFile.Game.IsHomeClient ?
                    LocalGameFile.Game.HomeTeam.Helper.Event.AgainstEventExists(opponentev) == false : LocalGameFile.Game.GuestTeam.Helper.Event.AgainstEventExists(opponentev) == false)
                {
                    // An event is only copied when its period number already exists in our local
                    // game file.
                    if (LocalGameFile.Game.Periods.Any(x => x.Number == opponentev.Period.Number))
                    {
                        ActionBase ev = null;

                        // The copy belongs to the opponent of the event's team, which is our team,
                        // and keeps the same period and position.
                        Team team = opponentev.Team.Opponent.Translate();
                        PeriodLookup period = new Period() { Number = opponentev.Period.Number, Type = opponentev.Period.Type };
                        XYPosition position = opponentev.Position.Translate();

                        // Finds our action type for the against-counterpart of the opponent's
                        // type; if the setup has none, the event is skipped without error.
                        // SingleOrDefault throws if the setup lists that enum more than once.
                        var act = ActionTypes(false).SingleOrDefault(x => x.Enum == GameEnums.GetAgainstEvent(opponentev.Type));
                        if (act != null)
                        {
                            // A body check becomes BDCKA and a blocked shot becomes SBLA.
                            if (opponentev.Type == (GameEnums.ActionType.BDCK))
                            {
                                ev = new ActionBDCKA(team, period, act, position);                           
                            }
                            else if (opponentev.Type == (GameEnums.ActionType.SBL))
                            {
                                ev = new ActionSBLA(team, period, act, position);
                            }
                            else
                            {
                                // Only body checks and blocked shots can be copied; any other type that
                                // maps to an action type stops the whole loop with this exception.
                                throw new NotImplementedException(string.Format("AgainstEvent for {0}", opponentev.Type));
                            }

                            // CreatedAt is rebuilt as today's date at midnight plus the opponent's
                            // CreatedAt value taken as seconds.
                            ev.CreatedAt = System.DateTime.Today.AddSeconds(opponentev.CreatedAt);
                            ev.ShotInfo.GameTime = opponentev.GetShotInfo().GameTime;
                            // Goes through Save, so the same validation, team check and change
                            // events apply as for manual input; a throwing check leaves this loop.
                            Save(ev);
                        }
                    }
                }
            }

        }


        /// <summary>
        /// Evaluate with the Shot Validation logic and set IsValid for display events
        /// </summary>
        private void setGoalsValid(List<ActionDisplay> displaylist)
        {
            // Without an info-client game file no goal can be checked, and the list is left as it
            // is.
            var gameFile = _InfoClient.GameFile;
            if (gameFile == null) return;
            var invalidGoalresults = LocalGameFile.Game.Helper.Event.GetInvalidGoals(gameFile);

            // Only goal entries whose Id appears in the invalid results are changed, each getting
            // IsValid false and the ErrorInfo of its result. SingleOrDefault throws if one event
            // id appears in more than one result.
            foreach (var goalev in displaylist.Where(x => invalidGoalresults.Any(res => res.EventId == x.Id) && x.ActionType.HasValue && x.ActionType.Value == GameEnums.ActionType.G))
            {
                goalev.IsValid = false;
                goalev.ErrorInfo = invalidGoalresults.SingleOrDefault(x => x.EventId == goalev.Id).ErrorInfo;
            }
        }

        /// <summary>
        /// Evaluate with the Shot Validation logic and set IsValid for display events
        /// </summary>
        private void setSavesValid(List<ActionDisplay> displaylist)
        {
            var gameFile = _InfoClient.GameFile;
            if (gameFile == null) return;
            // Same pattern as setGoalsValid, applied to saves (SSG) with the invalid-save results.
            var invalidEvresults = LocalGameFile.Game.Helper.Event.GetInvalidSaves(gameFile);

            foreach (var goalev in displaylist.Where(x => invalidEvresults.Any(res => res.EventId == x.Id) && x.ActionType.HasValue && x.ActionType.Value == GameEnums.ActionType.SSG))
            {
                goalev.IsValid = false;
                goalev.ErrorInfo = invalidEvresults.SingleOrDefault(x => x.EventId == goalev.Id).ErrorInfo;
            }
        }

        private void validateSharedEvents(List<ActionDisplay> result, bool showBothTeamShots)
        {
            // Picks the two teams' shot files from the info client; if either is null, the
            // shared-event check is skipped.
            var localFile = this.LocalGameFile.Game.IsHomeClient ? _InfoClient.ShotFileGuest : _InfoClient.ShotFileHome;
            var otherFile = this.LocalGameFile.Game.IsHomeClient ? _InfoClient.ShotFileHome : _InfoClient.ShotFileGuest;
            if (localFile == null || otherFile == null)
                return;

            // The check runs in both directions and the results are merged with Union, so an event
            // found invalid from either side is flagged.
            var e1 = this.LocalGameFile.Game.Helper.Event.GetInvalidSharedEvents(localFile);
            var e2 = localFile.Game.Helper.Event.GetInvalidSharedEvents(otherFile);
            var invalidEvresults = e1.Union(e2);

            // Only the against-events BDCKA and SBLA are marked, the same types that
            // compareAgainstEvents copies from the other client.
            foreach (var ev in result.Where(x => invalidEvresults.Any(res => res.EventId == x.Id) && x.ActionType.HasValue &&
                                                 (x.ActionType.Value == GameEnums.ActionType.BDCKA || x.ActionType.Value == GameEnums.ActionType.SBLA)))
            {
                ev.IsValid = false;
                ev.ErrorInfo = invalidEvresults.SingleOrDefault(x => x.EventId == ev.Id).ErrorInfo;
            }
        }

        /// <summary>
        /// Evaluate with the Shot Validation logic and set IsValid for display events
        /// </summary>
        private void setValidByPossession(List<ActionDisplay> result)
        {
            // Stops when the face-off client reports an error, since the possession check needs
            // its file.
            if (this.CallFaceOff(g => g).HasError) return;
            var facefile = _InfoClient.FaceOffFile;

            var evResults = LocalGameFile.Game.Helper.Event.GetInvalidByPossession(facefile, CurrentRinkWidth, CurrentRinkHeight);

            // Goals, saves and SPG entries matched by the possession results get the ErrorInfo of
            // their result.
            foreach (var ev in result.Where(x => evResults.Any(res => res.EventId == x.Id) && x.ActionType.HasValue && (x.ActionType.Value == GameEnums.ActionType.G || x.ActionType.Value == GameEnums.ActionType.SSG || x.ActionType.Value == GameEnums.ActionType.SPG)))
            {
                ev.ErrorInfo = evResults.SingleOrDefault(x => x.EventId == ev.Id).ErrorInfo;                
            }
        }

        /// <summary>
        /// Reads the mandatory flag from the game setup on every access.
        /// </summary>
        public bool GoalShotTypeMandatory
        {
            get { return LocalGameFile.Game.Setup.GoalShotTypes.IsMandatory; }
        }

        public bool CausingSituationMandatory
        {
            get { return LocalGameFile.Game.Setup.CausingSituations.IsMandatory; }
        }
        

        public bool HasOpponentPlayer(GameEnums.ActionType at)
        {
            if (at == GameEnums.ActionType.BDCKA) { return false; }
            if (at == GameEnums.ActionType.SPG) { return false; }
            if (at == GameEnums.ActionType.SBLA) { return false; }
            if (at == GameEnums.ActionType.GWY || at == GameEnums.ActionType.TWY) { return false; }
            if (at == GameEnums.ActionType.Todo) { return false; }

            return true;
        }

        /// <summary>
        /// Only goals (G) and saves (SSG) need the opposing goalkeeper.
        /// </summary>
        public bool HasOpponentGoalKeeper(GameEnums.ActionType st)
        {
            if (st == GameEnums.ActionType.G || st == GameEnums.ActionType.SSG)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Saves and goals carry shot info in every period type.
        /// </summary>
        public bool HasShotInfo(GameEnums.ActionType st, PeriodLookup p)
        {
            if (st == GameEnums.ActionType.SSG) { return true; }
            if (st == GameEnums.ActionType.G) { return true; }
            // In a shootout period only a missed shot (SPG) carries shot info, besides saves and
            // goals.
            if (st == GameEnums.ActionType.SPG && p.Type == GameEnums.PeriodType.GWS) { return true; }
            return false;
        }

        /// <summary>
        /// Passes apply only when enabled in setup, outside shootout periods and situations, and
        /// only for goals. A goal whose shot type is not found in GoalShotTypes defaults to true;
        /// otherwise the type's HasPass decides.
        /// </summary>
        public bool HasPass(ActionBase action)
        {
            if (!LocalGameFile.Game.Setup.Passes.Use) { return false; }
            if (action.Period.Type == GameEnums.PeriodType.GWS) { return false; }
            if (action.ShotInfo.GameSituation == GameEnums.GameSituation.GWS) { return false; }
            if (action as ActionGoal != null)
            {
                ActionGoal ag = action as ActionGoal;
                var g = GoalShotTypes.SingleOrDefault(x => x.Id == ag.ShotInfo.GoalShotTypeId);
                if (g == null) return true;
                return g.HasPass;
            }
            return false;
        }

        /// <summary>
        /// Every action type carries a game situation.
        /// </summary>
        public bool HasGameSituation(GameEnums.ActionType st)
        {
            return true;
        }

        /// <summary>
        /// Goal shot types and causing situations follow the same rule: enabled in setup, not a
        /// shootout period, and only for goals.
        /// </summary>
        public bool HasGoalShotTypes(GameEnums.ActionType st, PeriodLookup p)
        {
            if (!LocalGameFile.Game.Setup.GoalShotTypes.Use) { return false; }
            if (p.Type == GameEnums.PeriodType.GWS) { return false; }
            if (st == GameEnums.ActionType.G) { return true; }
            return false;
        }

        public bool HasCausingSituations(GameEnums.ActionType st, PeriodLookup p)
        {
            if (!LocalGameFile.Game.Setup.CausingSituations.Use) { return false; }
            if (p.Type == GameEnums.PeriodType.GWS) { return false; }
            if (st == GameEnums.ActionType.G) { return true; }
            return false;
        }

        /// <summary>
        /// Goal positions depend only on the action being an ActionGoal, not on any setup flag,
        /// unlike goalkeeper positions below.
        /// </summary>
        public bool HasGoalPositions(ActionBase action)
        {
            if (action as ActionGoal != null)
                return true;
            return false;
        }

        public bool HasGoalKeeperPositions(ActionBase action)
        {
            if (!LocalGameFile.Game.Setup.GoalKeeperPositions.Use)
                return false;
            if (action as ActionGoal != null)
                return true;
            return false;
        }

        /// <summary>
        /// Asks the other shots client for the opponent team's goals at the given time and period;
        /// a null time or an error from that client gives null.
        /// </summary>
        public int? OtherClientGoals(int? gametime, int periodno)
        {
            if (gametime == null) { return null; }
            var r = CallOtherShotsClient(g => (LocalGameFile.Game.IsHomeClient ? g.GuestTeam.Helper : g.HomeTeam.Helper).Event.GoalsAtTime(gametime.Value, periodno));
            if (r.HasError) { return null; }
            return r.Value;
        }

        /// <summary>
        /// Computes our team's game situation at the game client's current total time, and returns
        /// EQ when the game client reports an error.
        /// </summary>
        public GameEnums.GameSituation GetGameSituation()
        {
            var defaultvalue = GameEnums.GameSituation.EQ;
            var r = CallGame(g =>
            {
                var th = LocalGameFile.Game.IsHomeClient ? g.HomeTeam.Helper : g.GuestTeam.Helper;
                // Without a current game time the situation falls back to even strength (EQ).
                if (g.CurrentGameTime == null) return defaultvalue;
                return th.Penalty.GameSituation(g.CurrentGameTime.TotalTime, false);
            });
            if (r.HasError) { return defaultvalue; }
            return r.Value;
        }

        /// <summary>
        /// Uses the given time and period number, and returns null rather than EQ for a null time
        /// or a game client error.
        /// </summary>
        public GameEnums.GameSituation? GetGameSituation(int? gametime, int periodno)
        {
            if (gametime == null) { return null; }
            var r = CallGame(g => (LocalGameFile.Game.IsHomeClient ? g.HomeTeam.Helper : g.GuestTeam.Helper).Penalty.GameSituation(gametime.Value, periodno, false));
            if (r.HasError) { return null; }
            return r.Value;
        }


        /// <summary>
        /// Returns every value of the GameSituation enum, building the list on each access.
        /// </summary>
        public IList<GameEnums.GameSituation> GameSituations
        {
            get
            {
                return RENTELIO.Types.Enums.EnumExtensions.GetEnumList<GameEnums.GameSituation>();
            }
        }

        /// <summary>
        /// Filled from the setup on first access and then reused, so later setup changes are not
        /// seen by this instance.
        /// </summary>
        private IList<GoalShotType> _GoalShotTypes;
        public IList<GoalShotType> GoalShotTypes
        {
            get
            {
                if (_GoalShotTypes == null)
                    _GoalShotTypes = LocalGameFile.Game.Setup.GoalShotTypes.Types.Select(x => x.Translate()).ToList();
                return _GoalShotTypes;
            }
        }


        /// <summary>
        /// Cached the same way as _GoalShotTypes: filled on first access and then reused.
        /// </summary>
        private IList<CausingSituation> _CausingSituations;
        public IList<CausingSituation> CausingSituations
        {
            get
            {
                if (_CausingSituations == null)
                    _CausingSituations = LocalGameFile.Game.Setup.CausingSituations.Situations.Select(x => x.Translate()).ToList();
                return _CausingSituations;
            }
        }


        public IList<ActionType> ActionTypes(bool includetodo = false)
        {
            var al = LocalGameFile.Game.Setup.ActionTypes.Select(x => x.Translate()).ToList();
            if (includetodo)
            {
                al.Add(new ActionType()
                {
                    Code = GameEnums.ActionType.Todo.ToString(),
                    Description = GameEnums.ActionType.Todo.ToEnumDescription(),
                    Name = "To Do",
                    Sign = "TD",
                    Enum = GameEnums.ActionType.Todo,
                    Sort = 99
                });
            }
            return al.OrderBy(x => x.Sort).ToList();
        }


        /// <summary>
        /// Combines our own entries with the other client's non-possible entries when both teams
        /// are shown, then filters by action type, sorts, filters by period, orders by MainSort
        /// descending and then by team, converts each entry relative to our team id, and runs the
        /// validators.
        /// </summary>
        public IList<ActionDisplay> SortedDisplayList(SELDEREXSettings settings, int periodnumber)
        {

            var displaylist = LocalGameFile.Game.DisplayList.ToList();
            if (settings.ShowBothTeamShots)
            {
                var otherdls =  CallOtherShotsClient(x => x.DisplayList);
                if (!otherdls.HasError)
                {
                    // Possible events of the other client are left out, so only its confirmed
                    // entries appear.
                    var otherlist = otherdls.Value.Where(x => !x.IsPossible).ToList();
                    displaylist.AddRange(otherlist);
                }
            }
            if (settings.OnlyShowActionType != null)
            {
                displaylist = displaylist.Where(x => x.ActionType == settings.OnlyShowActionType).ToList();
            }

            //then sort the list
            displaylist = RENTELIO.Statistics.SingleGame.Shots.Display.DisplayEventList.SortDisplayList(displaylist);

            if (!settings.ShowAllPeriodEvents)
            {
                displaylist = displaylist.Where(x => x.PeriodNumber == periodnumber).ToList();
            }

            // Convert receives our team id, home or guest depending on the client role.
            var result = displaylist
                .OrderByDescending(x => x.MainSort).ThenBy(x => x.Team)
                .Select(x => x.Convert(LocalGameFile.Game.IsHomeClient ? LocalGameFile.Game.HomeTeam.Id : LocalGameFile.Game.GuestTeam.Id))
                .ToList();
            
            // The validators change the converted entries in place; the possession check runs only
            // when ValidateShotTime is on.
            setGoalsValid(result);
            setSavesValid(result);
            validateSharedEvents(result, settings.ShowBothTeamShots);

            if (_settingsService.GetSettings().ValidateShotTime)
                setValidByPossession(result);

            return result.ToList();
        }

        /// <summary>
        /// Uses the same merging and filtering as SortedDisplayList, but with no validation and no
        /// IsPossible filter on the other client's entries; positions are converted for the given
        /// canvas size last.
        /// </summary>
        public IList<DrawEvent> ShotDrawingList(double currW, double currH, SELDEREXSettings settings, int periodnumber)
        {
            var drawlist = LocalGameFile.Game.DrawList.Select(x => x.Translate()).ToList();
            if (settings.ShowBothTeamShots)
            {
                var otherdls = CallOtherShotsClient(x => x.DrawList.Select(y => y.Translate()).ToList());
                if (!otherdls.HasError)
                {
                    drawlist.AddRange(otherdls.Value);
                }
            }
            if (!settings.ShowAllPeriodEvents)
            {
                drawlist = drawlist.Where(x => x.PeriodNumber == periodnumber).ToList();
            }
            if (settings.OnlyShowActionType != null)
            {
                drawlist = drawlist.Where(x => x.ActionType == settings.OnlyShowActionType).ToList();
            }
            // Changes each translated item; this runs after filtering, so only the kept items are
            // converted.
            drawlist.ForEach(x=> x.Position = x.Position.ConvertToDrawingPos(currW, currH));
            return drawlist;
        }

        public ActionBase Get(int shotid)
        {
            var a = LocalGameFile.Game.GetActionById(shotid).Translate();
            if (a.ActionType == null) { a.ActionType = new ActionType() { Enum = GameEnums.ActionType.Todo }; }
            return a;
        }

        /// <summary>
        /// Saves need a goalkeeper, and in a shootout period they also need opponent goals.
        /// </summary>
        private void validateSave(ActionSSG action)
        {
            if (action.OpponentPlayer == null)
                throw new MessageException("You must select a goal keeper");
            if (action.Period.Type == GameEnums.PeriodType.GWS)
            {
                if (action.ShotInfo == null || action.ShotInfo.OpponentGoals == null)
                    throw new MessageException("Opponent goals are missing");
            }
        }

        private void validateSave(ActionSPG action)
        {
            if (action.Period.Type == GameEnums.PeriodType.GWS)
            {
                if (action.ShotInfo == null || action.ShotInfo.OpponentGoals == null)
                    throw new MessageException("Opponent goals are missing");
            }
        }


        /// <summary>
        /// Dispatches by runtime type; actions that are neither SSG nor SPG pass without checks.
        /// </summary>
        private void validateSave(ActionBase action)
        {
            if (action as ActionSSG != null) { validateSave(action as ActionSSG); }
            if (action as ActionSPG != null) { validateSave(action as ActionSPG); }
        }

        /// <summary>
        /// Validation and the team check both throw MessageException before anything is written, so
        /// a rejected action leaves the file unchanged. On success, both change events fire with
        /// null payloads.
        /// </summary>
        public ActionBase Save(ActionBase action)
        {
            validateSave(action);
            checkCanEdit(action);
            LocalGameFileWriter.WriteActionEvent(action);
            FireEvent<ShotsChangedEvent>(null);
            FireEvent<GameInformationChangedEvent>(null);
            return action;
        }

        /// <summary>
        /// An unknown id returns without writing or firing events; otherwise a delete event for the
        /// action's EventId is written.
        /// </summary>
        public void Delete(int actionid)
        {
            var ta = LocalGameFile.Game.GetActionById(actionid);
            if (ta == null) { return; }
            LocalGameFileWriter.WriteDeleteActionEvent(ta.EventId);
            FireEvent<ShotsChangedEvent>(null);
            FireEvent<GameInformationChangedEvent>(null);
        }


        /// <summary>
        /// Rink size used for zone centers and possession checks; both values are 0 until a caller
        /// sets them.
        /// </summary>
        public double CurrentRinkWidth { get; set; }

        public double CurrentRinkHeight { get; set; }
    }
}
