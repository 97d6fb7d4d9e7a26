using System;
using System.Collections.Generic;
using System.Linq;
using Prism.Events;
using Unity;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Client.Game.Contracts;
using RENTELIO.Selderex.Client.Game.Events;
using RENTELIO.Selderex.Client.Game.Types;
using RENTELIO.Selderex.Client.Game.Types.GameEvents;
using RENTELIO.Selderex.Client.Game.Utility;
using RENTELIO.Statistics.SingleGame.Common.Domain.Setup;
using RENTELIO.Statistics.SingleGame.Game.Domain;
using RENTELIO.Types.Enums;
using CausingSituation = RENTELIO.Selderex.Client.Common.CommonTypes.CausingSituation;
using GoalShotType = RENTELIO.Selderex.Client.Common.CommonTypes.GoalShotType;

namespace RENTELIO.Selderex.Client.Game.Impl.DuringGame
{
    /// <summary>
    /// Events used both during and post game, for calculation and creation of events
    /// </summary>
    internal class GameEventService : GameImplementationBase, IGameEventService
    {
        public GameEventService()
        {
        }

        /// <summary>
        /// Init the Service - Called from ServiceHandler during loading of Game
        /// </summary>
        protected override void performInit()
        {
            // The setup values are copied once when the game loads. Later changes to the game file
            // setup are not reflected until the service is initialised again.
            CausingSituations c = this.LocalGameFile.Game.Setup.CausingSituations;
            this.CausingSituationSetup = new CausingSituationSetup
            {
                IsMandatory = c.IsMandatory,
                Use = c.Use
            };
            RENTELIO.Statistics.SingleGame.Game.Domain.Setup.GoalParticipation goalParticipation = this.LocalGameFile.Game.Setup.GoalParticipation;
            this.ParticipationSetup = new RENTELIO.Selderex.Client.Game.Types.ParticipationSetup
            {
                IsMandatory = goalParticipation.IsMandatory,
                ScorerAndAssistantDefault = goalParticipation.ScorerAndAssistantDefault
            };
            GoalShotTypes goalShotTypes = this.LocalGameFile.Game.Setup.GoalShotTypes;
            this.GoalShotTypeSetup = new GoalShotTypeSetup
            {
                IsMandatory = goalShotTypes.IsMandatory,
                Use = goalShotTypes.Use
            };

            // Subscribes only after the setup is copied, so the time handler never sees these
            // setup properties unset.
            subscribe();
        }

        /// <summary>
        /// Event Subscription
        /// </summary>
        private void subscribe()
        {
            _EventSubscriptionsService.Subscribe<GameTimeChangedEvent>(handleGameTimeChanged);
        }

        /// <summary>
        /// Event Handler for GameTimeChanged
        /// End Penalties without EndTime, when time goal programmatically is set in the future
        /// </summary>
        /// <param name="ev">GameTimeChangedEvent</param>
        private void handleGameTimeChanged(GameTimeChangedEvent ev)
        {
            bool flag = false;
            // Converts period and time in period into one running game time, so that penalty
            // expected end times can be compared against it.
            int totalTime = _Container.Resolve<Converters>().TimeInPeriodToTotalTime(ev.TimeInPeriod, ev.PeriodNumber);
            List<RENTELIO.Statistics.SingleGame.Game.Domain.Events.Penalty> unendedPenalties1 = this.LocalGameFile.Game.HomeTeam.Helper.Penalty.GetUnendedPenalties(totalTime);
            // The bitwise | is used on purpose, not ||. With ||, a change on the home side would
            // skip ending the guest penalties.
            bool homeChanged = flag | this.endAllWithoutEndTime(unendedPenalties1, totalTime);
            List<RENTELIO.Statistics.SingleGame.Game.Domain.Events.Penalty> unendedPenalties2 = this.LocalGameFile.Game.GuestTeam.Helper.Penalty.GetUnendedPenalties(totalTime);
            // Both teams are always processed before the check. The game time event is saved only
            // when at least one penalty minute was closed.
            if (!(homeChanged | this.endAllWithoutEndTime(unendedPenalties2, totalTime)))
                return;
            RENTELIO.Selderex.Client.Game.Types.GameTime gameEvent = new RENTELIO.Selderex.Client.Game.Types.GameTime
            {
                TimeInPeriod = ev.TimeInPeriod,
                PeriodNumber = ev.PeriodNumber
            };
            // Saving a GameTime event checks that it is not earlier than the current game time,
            // then writes it and raises the game events changed event.
            this.Save(gameEvent);
        }

        /// <summary>
        /// End unended
        /// </summary>
        /// <param name="unEnded">Unended Penalties</param>
        /// <param name="totalTime">Total time in Game</param>
        /// <returns>true if something has changed</returns>
        private bool endAllWithoutEndTime(List<RENTELIO.Statistics.SingleGame.Game.Domain.Events.Penalty> unEnded, int totalTime)
        {
            bool flag = false;
            foreach (RENTELIO.Statistics.SingleGame.Game.Domain.Events.Penalty penalty in unEnded)
            {
                Penalty penaltyEvent = ((RENTELIO.Statistics.SingleGame.Game.Domain.Events.EventBase)penalty).Translate() as Penalty;
                IEnumerable<MinutesSave> source = penaltyEvent.Minutes.Where(x =>
                {
                    // Only minutes with no end time whose expected end is at or before the new
                    // total time are closed, and only if they are cancelled by goal. A minute that
                    // ends exactly at totalTime counts as run out. Minutes not cancelled by goal
                    // are left open here.
                    if (x.EndTime.HasValue || x.ExpectedEndTime > totalTime)
                        return false;
                    return x.Minute.CancelledByGoal;
                });
                // source is a deferred query, so Count() and ToList() each run the filter again.
                // The ToList() copy is taken before any EndTime is set, so setting EndTime does
                // not shrink the list being changed.
                if (source.Count() != 0)
                {
                    source.ToList().ForEach(x => x.EndTime = x.ExpectedEndTime);
                    // Saving the penalty goes back through Save, so validation runs and the
                    // penalty display and game information events are raised once for each changed
                    // penalty.
                    this.Save(penaltyEvent);
                    flag = true;
                }
            }
            return flag;
        }

        /// <summary>
        /// Creates an GoalKeeping Substitution
        /// </summary>
        /// <param name="isHome">isHome?</param>
        /// <returns>First GKIn</returns>
        private RENTELIO.Selderex.Client.Game.Types.GKSubst createFirstGKSubst(bool isHome)
        {
            RENTELIO.Statistics.SingleGame.Game.Domain.Team team = isHome ? this.LocalGameFile.Game.HomeTeam : this.LocalGameFile.Game.GuestTeam;
            // Takes the goalie in place at period 1, time 0. The result is used without a null
            // check.
            RENTELIO.Statistics.SingleGame.Game.Domain.Player gkAt = team.Helper.Goalkeeper.GetGKAt(1, 0, new int?());
            RENTELIO.Selderex.Client.Common.CommonTypes.Team team1 = team.Translate();
            return new RENTELIO.Selderex.Client.Game.Types.GKSubst
            {
                GKInId = new int?(gkAt.Id),
                Id = 0,
                IsFirstGKIn = true,
                PeriodNumber = 1,
                Team = team1,
                TimeInPeriod = 0
            };
        }

        /// <summary>
        /// Validates gameevent before save
        /// </summary>
        /// <param name="gameevent">GameEvent</param>
        /// <exception cref="T:System.ArgumentNullException">gameevent is null</exception>
        private void validateSave(RENTELIO.Selderex.Client.Game.Types.GameEvent gameevent)
        {
            if (gameevent == null)
                throw new ArgumentNullException("gameevent");
            // The event period may not be later than the highest period number in the game. Max
            // throws if the game has no periods.
            if (gameevent.PeriodNumber > this.LocalGameFile.Game.Periods.Max(x => x.Number))
                throw new RENTELIO.Types.Infrastructure.Messages.MessageException("You cannot register events in a later period than current");
            RENTELIO.Selderex.Client.Game.Types.EventType? type = gameevent.Type;
            if (!type.HasValue)
                return;
            switch (type.GetValueOrDefault())
            {
              case RENTELIO.Selderex.Client.Game.Types.EventType.Goal:
              case RENTELIO.Selderex.Client.Game.Types.EventType.GWS:
              case RENTELIO.Selderex.Client.Game.Types.EventType.Penalty:
              case RENTELIO.Selderex.Client.Game.Types.EventType.PenaltyShot:
              case RENTELIO.Selderex.Client.Game.Types.EventType.PeriodStatusChanged:
                break;
              case RENTELIO.Selderex.Client.Game.Types.EventType.GameTime:
                // Times are only compared when the new event is in the same period, and an earlier
                // period always fails. For example, with the current time at period 2, 300 and a new
                // time of period 2, 200, the check fails and an exception is thrown. A later period
                // always passes, whatever its time in period.
                if (this.LocalGameFile.Game.CurrentGameTime == null || this.LocalGameFile.Game.CurrentGameTime.PeriodNumber < gameevent.PeriodNumber || (this.LocalGameFile.Game.CurrentGameTime.PeriodNumber == gameevent.PeriodNumber && this.LocalGameFile.Game.CurrentGameTime.TimeInPeriod <= gameevent.TimeInPeriod))
                    break;
                throw new RENTELIO.Types.Infrastructure.Messages.MessageException("Please enter a game time later than the current time");
              case RENTELIO.Selderex.Client.Game.Types.EventType.GKSubst:
                RENTELIO.Selderex.Client.Game.Types.GKSubst gkSubst = gameevent as RENTELIO.Selderex.Client.Game.Types.GKSubst;
                // A new GK substitution at period 1, time 0 that is not the first GK In is
                // rejected, because that slot belongs to the starting goalie. Edits and the first
                // GK In event are allowed through.
                if (!gkSubst.IsNewEvent || gkSubst.IsFirstGKIn || (gkSubst.PeriodNumber != 1 || gkSubst.TimeInPeriod != 0))
                    break;
                throw new RENTELIO.Types.Infrastructure.Messages.MessageException("Please edit the first 'GK In' event to change starting Goalie");
              case RENTELIO.Selderex.Client.Game.Types.EventType.Timeout:
                RENTELIO.Selderex.Client.Game.Types.Timeout timeout = gameevent as RENTELIO.Selderex.Client.Game.Types.Timeout;
                // A team may hold only one timeout. Editing an existing timeout is still allowed.
                if ((gameevent.Team.IsHome ? this.LocalGameFile.Game.HomeTeam : this.LocalGameFile.Game.GuestTeam).HasTimeout && gameevent.IsNewEvent)
                    throw new RENTELIO.Types.Infrastructure.Messages.MessageException(string.Format("{0} already have a timeout registered", (object) timeout.Team.Name));
                break;
            }
        }

        /// <summary>
        /// Validate Delete
        /// </summary>
        /// <param name="gameevent">GameEvent to Delete</param>
        private void validateDelete(RENTELIO.Selderex.Client.Game.Types.GameEvent gameevent)
        {
        }

        /// <summary>
        /// InGame = True, PostGame = False
        /// </summary>
        public CausingSituationSetup CausingSituationSetup { get; private set; }

        /// <summary>
        /// InGame = True, PostGame = False
        /// </summary>
        public GoalShotTypeSetup GoalShotTypeSetup { get; private set; }

        /// <summary>
        /// InGame = True, PostGame = False
        /// </summary>
        public RENTELIO.Selderex.Client.Game.Types.ParticipationSetup ParticipationSetup { get; private set; }

        /// <summary>
        /// Gets an event from Id
        /// </summary>
        /// <param name="gameeventid">GameEvent Id</param>
        /// <param name="isGKIn">Param used for First GKIn createion</param>
        /// <param name="isHome">Param used for First GKIn createion</param>
        /// <returns>GameEvent</returns>
        public RENTELIO.Selderex.Client.Game.Types.GameEvent Get(int gameeventid, bool? isGKIn = null, bool? isHome = null)
        {
            bool? nullable = isGKIn;
            bool flag = true;
            // An id of 0 together with isGKIn = true asks for a new, unsaved first GK In. isHome
            // must then be set, or .Value throws.
            if (nullable.GetValueOrDefault() == flag & nullable.HasValue && gameeventid == 0)
                return createFirstGKSubst(isHome.Value);
            RENTELIO.Statistics.SingleGame.Game.Domain.Events.EventBase eventById = this.LocalGameFile.Game.GetEventById(gameeventid);
            return eventById.Translate();
        }

        /// <summary>
        /// Is the event with the id a GWS event
        /// </summary>
        /// <param name="eventId">Event id</param>
        /// <returns>is GWS?</returns>
        public bool GameEventIsGWS(int eventId)
        {
            return this.LocalGameFile.Game.GetEventById(eventId) is RENTELIO.Statistics.SingleGame.Game.Domain.Events.GWS;
        }
        public List<GameEventDisplay> GameEventDisplays
        {
            get
            {
                List<GameEventDisplay> list = this.LocalGameFile.Game.DisplayListDescending.Select(x => x.Translate()).ToList();
                int duplicateSort = 1;
                // Rows with Id 0 are skipped. Each Id that appears more than once gets its own
                // DuplicateSort number, starting at 1, so its rows can be told apart. For example,
                // Ids [5,5,7,9,9] give 1,1,null,2,2.
                foreach (IGrouping<int, GameEventDisplay> grouping in list.Where(x => x.Id != 0).GroupBy(x => x.Id))
                {
                    if (grouping.Count() > 1)
                    {
                        grouping.ToList().ForEach(x => x.DuplicateSort = new int?(duplicateSort));
                        int num = duplicateSort;
                        duplicateSort = num + 1;
                    }
                }
                return list;
            }
        }

        /// <summary>
        /// Get all breaks that a registered
        /// </summary>
        /// <returns>List of GameEventDisplay</returns>
        public List<GameEventDisplay> GetAllGameBreaks()
        {
            return this.LocalGameFile.Game.GetAllBreakEvent().Select(x => x.TranslateDisplay()).ToList();
        }

        /// <summary>
        /// Get a list of game situations
        /// </summary>
        public List<RENTELIO.Base.Enums.GameEnums.GameSituation> GameSituations
        {
            get => EnumExtensions.GetEnumList<RENTELIO.Base.Enums.GameEnums.GameSituation>();
        }

        /// <summary>
        /// Get a list of causing situations
        /// </summary>
        public List<CausingSituation> CausingSituations => new List<CausingSituation>();

        /// <summary>
        /// GoalShotType are not used in this version
        /// </summary>
        public List<GoalShotType> GoalShotTypes => new List<GoalShotType>();

        /// <summary>
        /// Returns whether passed event is the last event of the game - Action cannot be undone
        /// </summary>
        /// <param name="periodnumber">Period number</param>
        /// <param name="timeinperiod">Time in period</param>
        /// <returns>is last event?</returns>
        public bool IsLatestEventTime(int periodnumber, int timeinperiod)
        {
            // Only events in the same period are checked. An event at the same time as the given
            // one does not stop it from counting as latest.
            return !this.LocalGameFile.Game.DisplayListDescending.Where(x => x.PeriodNumber == periodnumber).Any(x => x.TimeInPeriod > timeinperiod);
        }

        /// <summary>
        /// Save an event
        /// </summary>
        /// <param name="gameevent">GameEvent</param>
        public void Save(RENTELIO.Selderex.Client.Game.Types.GameEvent gameevent)
        {
            this.validateSave(gameevent);
            RENTELIO.Selderex.Client.Game.Types.GKSubst gkSubst = gameevent as RENTELIO.Selderex.Client.Game.Types.GKSubst;
            // The first GK In is not written as an event. It sets the starting goalkeeper on the
            // team service for the matching side.
            if (gkSubst != null && gkSubst.IsFirstGKIn)
            {
                ITeamService teamService = gkSubst.Team.Type != RENTELIO.Base.Enums.GameEnums.HomeGuest.Home ? (ITeamService) this._Container.Resolve<IGuestTeamService>() : (ITeamService) this._Container.Resolve<IHomeTeamService>();
                int id = gkSubst.GKInId.Value;
                teamService.SetStartingGK(id);
            }
            else if (gkSubst != null && gkSubst.GKInId.HasValue)
            {
                // If a substitution already exists at the same period and time for this team, that
                // one is deleted first. The event is then added.
                RENTELIO.Statistics.SingleGame.Game.Domain.Events.GKSubstitution substitutionOnTime = this.LocalGameFile.Game.Helper.GetTeamById(gameevent.Team.Id).Helper.Goalkeeper.GetSubstitutionOnTime(gkSubst.PeriodNumber, gkSubst.TimeInPeriod);
                if (substitutionOnTime != null)
                    this.LocalGameFileWriter.WriteDeleteGameEvent(((RENTELIO.Statistics.SingleGame.Game.Domain.Events.EventBase) substitutionOnTime).Translate());
                this.LocalGameFileWriter.WriteAddGameEvent(gameevent);
            }
            else
            {
                this.LocalGameFileWriter.WriteAddGameEvent(gameevent);
            }
            // Save events are raised on every path, including the starting GK path and the
            // delete-then-add path.
            this.fireSaveEvents(gameevent);
        }

        /// <summary>
        /// Delete event from Game
        /// </summary>
        /// <param name="gameevent">GameEvent</param>
        public void Delete(RENTELIO.Selderex.Client.Game.Types.GameEvent gameevent)
        {
            // Deleting a null event does nothing and raises no events.
            if (gameevent == null)
                return;
            this.validateDelete(gameevent);
            this.LocalGameFileWriter.WriteDeleteGameEvent(gameevent);
            // A delete always raises the penalty display, game events and standing events,
            // whatever the event type, because the type of the removed event is not examined.
            this.fireDeleteEvents();
        }

        /// <summary>
        /// Game Winning Shots
        /// </summary>
        public RENTELIO.Selderex.Client.Game.Types.GWSEvent GWS => this.LocalGameFile.Game.GWS.TranslateEvent();

        /// <summary>
        /// Is there any GWS Events in game
        /// </summary>
        public bool HasGWS => this.LocalGameFile.Game.HasGWS;

        /// <summary>
        /// Simulate score
        /// </summary>
        /// <param name="sort">Sort</param>
        /// <param name="teamId">TeamId</param>
        /// <param name="scored">Scored</param>
        /// <returns>Team if match is decided</returns>
        public RENTELIO.Selderex.Client.Common.CommonTypes.Team SimulateIsDecided(int sort, int teamId, bool scored)
        {
            // Returns null when the game has no GWS, which is different from
            // GameWinningShotsDisplay. That property does not check GWS for null.
            return this.LocalGameFile.Game.GWS == null ? (RENTELIO.Selderex.Client.Common.CommonTypes.Team) null : this.LocalGameFile.Game.GWS.SimulateIsDecided(sort, teamId, scored).Translate();
        }

        /// <summary>
        /// GameWinningShots for datagrid
        /// </summary>
        /// <returns>List of GWSDisplay</returns>
        public List<GWSDisplay> GameWinningShotsDisplay => this.LocalGameFile.Game.GWS.TranslateDisplays();

        /// <summary>
        /// Save GWS Event
        /// </summary>
        /// <param name="gws">GWSShot</param>
        public void SaveGWSShot(GWSShot gws) => this.LocalGameFileWriter.WriteAddGWSShotEvent(gws);

        /// <summary>
        /// Delete GWS Event
        /// </summary>
        /// <param name="gws">GWSShot</param>
        public void DeleteGWSShot(GWSShot gws) => this.LocalGameFileWriter.WriteDeleteGWSShotEvent(gws);

        /// <summary>
        /// Fire events on Delete
        /// </summary>
        private void fireDeleteEvents()
        {
            this.firePenaltyDisplayChangedEvent();
            this.fireGameEventsChangedEvent();
            this.fireGameStandingChangedEvent();
        }

        /// <summary>
        /// Fire events on save
        /// </summary>
        /// <param name="gameevent">GameEvent</param>
        private void fireSaveEvents(RENTELIO.Selderex.Client.Game.Types.GameEvent gameevent)
        {
            RENTELIO.Selderex.Client.Game.Types.EventType? type = gameevent.Type;
            if (type.HasValue)
            {
                switch (type.GetValueOrDefault())
                {
                    case RENTELIO.Selderex.Client.Game.Types.EventType.Goal:
                    case RENTELIO.Selderex.Client.Game.Types.EventType.PenaltyShot:
                        this.fireGameStandingChangedEvent();
                        break;
                    case RENTELIO.Selderex.Client.Game.Types.EventType.Penalty:
                        // WasEdited is true when an existing penalty is saved again, for example
                        // when its minutes are closed by the game clock.
                        this.FireEvent<GameInformationChangedEvent>(new GameInformationChangedEvent()
                        {
                            WasEdited = !gameevent.IsNewEvent
                        });
                        this.firePenaltyDisplayChangedEvent();
                        break;
                }
            }
            // The general game events changed event is raised for every type, including events
            // with no Type set.
            this.fireGameEventsChangedEvent(!gameevent.IsNewEvent);
        }

        /// <summary>
        /// Fire GameEventsChanged
        /// </summary>
        /// <param name="isEdit">is edit?</param>
        private void fireGameEventsChangedEvent(bool isEdit = false)
        {
            GameEventsChangedEvent eventsChangedEvent = this._EventAggregator.GetEvent<GameEventsChangedEvent>();
            GameEventsChangedEvent payload = new GameEventsChangedEvent
            {
                WasEdited = isEdit
            };
            eventsChangedEvent.Publish(payload);
        }

        /// <summary>
        /// Fire Game Standing Changed
        /// </summary>
        private void fireGameStandingChangedEvent()
        {
            this._EventAggregator.GetEvent<GameStandingChangedEvent>().Publish(new GameStandingChangedEvent());
        }

        /// <summary>
        /// Fire Penalty Display Changed
        /// </summary>
        private void firePenaltyDisplayChangedEvent()
        {
            this._EventAggregator.GetEvent<PenaltyDisplayChangedEvent>().Publish(new PenaltyDisplayChangedEvent());
        }
    }
}
