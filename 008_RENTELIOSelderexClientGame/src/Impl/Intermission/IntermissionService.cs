/*
 * Tracks the game status and the period sequence of one game file, reading state from
 * LocalGameFile and writing every change through LocalGameFileWriter. performInit caches the
 * period setup, writes period 1 when the file has none, and subscribes to setup-validity and
 * standings events. Period changes go through SetCurrentPeriodStatus, which writes the period and
 * then passes the old status to updateGameStatus; that may call SetGameStatus, which writes the
 * game status and broadcasts. Periods is rebuilt from the file on each read, and CurrentPeriod is
 * the highest-numbered written period, so each write is visible straight away. performInit must
 * run first because the other members depend on GamePeriodType and on a period existing.
 */
namespace RENTELIO.Selderex.Client.Game.Impl.Intermission 
{
    using System.Collections.Generic;

    using System.Linq;

    using Unity;
    using Prism.Events;
    using System;

    using RENTELIO.Base.Enums;
    using static RENTELIO.Base.Enums.GameEnums;
    using RENTELIO.Selderex.Client.Common.Contracts;
    using RENTELIO.Selderex.Client.Common.Events;
    using RENTELIO.Selderex.Client.Common;
    using RENTELIO.Selderex.Client.Common.CommonTypes;
    using RENTELIO.Selderex.Client.Game.Contracts;
    using RENTELIO.Selderex.Client.Game.Events;
    using RENTELIO.Selderex.Client.Game.Types;
    using RENTELIO.Types.Infrastructure.Messages;
    using RENTELIO.Types.Enums;
    using static RENTELIO.Types.Enums.ConnectionEnums;
    using System.ComponentModel;

    /// <summary>
    /// Serves as both the intermission service and the game status service, with all state kept in
    /// the shared game file rather than in fields, apart from the two init-time properties.
    /// </summary>
    public class IntermissionService : GameImplementationBase, IIntermissionService, IGameStatusService
    {
        public IntermissionService()
        {
            
        }

        protected override void performInit()
        {
            // The period setup is translated once here, and every later calculation uses this
            // cached value instead of reading the setup again.
            this.GamePeriodType = LocalGameFile.Game.Setup.Periods.Translate();

            this.FirstTimeOpenGame = false;

            // An empty period list means the file has never been started, so FirstTimeOpenGame
            // reports that to callers and period 1 is created.
            if (this.Periods.Count == 0)
            {
                this.FirstTimeOpenGame = true;
                this.createFirstPeriod();
            }

            // Subscribing only after period 1 exists means the standings handler, which reads
            // CurrentPeriod, always finds a period.
            this.subscribe();
        }

        /// <summary>
        /// Game files always start with period 1 written as NotStarted. When no regular periods are
        /// configured, the game opens straight in OT, or in GWS with length 0. Setups that allow
        /// none of these are rejected.
        /// </summary>
        private void createFirstPeriod()
        {
            PeriodType type = PeriodType.Regular;
            // Regular is the default, e.g. a setup of 3 periods of 20 writes period 1 as Regular
            // with length 20; the branches below apply only when no regular periods are
            // configured.
            Int32 length = this.GamePeriodType.PeriodLength;

            if (this.GamePeriodType.Periods == 0)
            {
                if (this.GamePeriodType.OT.Allow)
                {
                    type = PeriodType.OT;
                    length = (Int32)this.GamePeriodType.OT.Length;
                }
                else if (this.GamePeriodType.GWS.Allow)
                {
                    type = PeriodType.GWS;
                    length = 0;
                }
				else
				{
					throw new ArgumentException("GamePeriodType does not allow Regular, OT nor GWS periods!");
				}
            }

            // Start and end times are null because the period has not begun;
            // SetCurrentPeriodStatus fills them in later.
            this.LocalGameFileWriter.WritePeriodEvent(1, type, PeriodStatus.NotStarted, length, null, null);
        }

        #region Event

        private void subscribe()
        {
            // Both validity events run the same recheck; the team setup event is delivered on the
            // UI thread, while the other two use the default thread option.
            this._EventSubscriptionsService.Subscribe<BeforeGameValidChangedEvent>(x => this.beforeGameValidChanged());
            this._EventSubscriptionsService.Subscribe<GameStandingChangedEvent>(x => this.standingsChanged());
            this._EventSubscriptionsService.Subscribe<TeamSetupValidChangedEvent>(x => this.beforeGameValidChanged(), ThreadOption.UIThread);
        }

        #endregion

        #region IGameStatusService

        /// <summary>
        /// Setup validity can only move the game between NotStarted and ReadyToStart. Once the game has
        /// reached InProgress or later, setup changes no longer affect its status.
        /// </summary>
        private void beforeGameValidChanged()
        {
            // The >= test depends on the declared order of GameStatus, with everything from
            // InProgress onward counting as started.
            if (this.CurrentGameStatus >= GameStatus.InProgress)
            {
                return;
            }

            // All five setup services must report valid; because && short-circuits, the services
            // after the first invalid one are not resolved or queried.
            bool valid = this._Container.Resolve<IHomeTeamService>().SetupValid &&
                         this._Container.Resolve<IGuestTeamService>().SetupValid &&
                         this._Container.Resolve<IHomeTeamOfficialService>().SetupValid &&
                         this._Container.Resolve<IGuestTeamOfficialService>().SetupValid &&
                         this._Container.Resolve<IGameOfficialService>().SetupValid;

            if (valid)
            {
                // SetGameStatus returns at once when the status is unchanged, so repeated validity
                // events write nothing new.
                this.SetGameStatus(GameStatus.ReadyToStart);
            }
            else
            {
                this.SetGameStatus(GameStatus.NotStarted);
            }
        }

        /// <summary>
        /// A score change can decide the game, e.g. a goal in a running OT period at 2-2 makes it
        /// 3-2, ends the period with the goal time as its length, and updateGameStatus then moves
        /// the game to Ended.
        /// </summary>
        private void standingsChanged()
        {
            if (this.getGameIsEnded())
            {
                this.SetCurrentPeriodStatus(PeriodStatus.Ended, true);
            }
        }

        private bool getGameIsEnded()
        {
            // Captured before the last-period check and used only by the Regular and OT branches;
            // the GWS branch decides on the score alone.
            bool lastperiod = this.CurrentPeriod.Status == PeriodStatus.Ended;

            // During regulation the last available period is the last configured regular one, so
            // earlier periods cannot end the game; after regulation it is the highest written
            // period, which is always the current period, so this check passes.
            if (this.CurrentPeriod.Number != this.GetLastAvailablePeriod().Number)
            {
                return false;
            }

            int hometotal = LocalGameFile.Game.Statistics.HomeStat.GoalFor;
            int guesttotal = LocalGameFile.Game.Statistics.GuestStat.GoalFor;

            // Example with 3 regular periods: period 3 ended at 2-2 with OT allowed returns false
            // so play continues, while with neither OT nor GWS allowed the tie ends the game.
            if (this.CurrentPeriod.Type == PeriodType.Regular)
            {
                if (lastperiod && hometotal != guesttotal)
                {
                    return true;
                }
                else if (lastperiod && !this.GamePeriodType.OT.Allow && !this.GamePeriodType.GWS.Allow)
                {
                    return true;
                }
            }
            else if (this.CurrentPeriod.Type == PeriodType.OT)
            {
                // In OT the first goal decides, whatever the period status is.
                if (hometotal != guesttotal)
                {
                    return true;
                }
                else if (this.GamePeriodType.OT.Unlimited)
                {
                    return false;
                }

                // The count includes the current period once it is Ended; e.g. OT.Count 1, one OT
                // ended at 1-1 and no GWS gives true.
                int otnumber = this.Periods.Count(x => x.Type == PeriodType.OT && x.Status == PeriodStatus.Ended);

                if (lastperiod && otnumber >= this.GamePeriodType.OT.Count && !this.GamePeriodType.GWS.Allow)
                {
                    return true;
                }
            }
            else if (this.CurrentPeriod.Type == PeriodType.GWS)
            {
                // A GWS period ends the game as soon as the totals differ and never while they are
                // level.
                return !(hometotal == guesttotal);
            }

            return false;
        }

        private PeriodType getPeriodType(int periodnumber)
        {
            // Numbers map in order: with 3 regular periods and OT.Count 2, numbers 4 and 5 are OT,
            // 6 is GWS when allowed and none is written yet, and anything else throws.
            if (periodnumber <= this.GamePeriodType.Periods)
            {
                return PeriodType.Regular;
            }

            // With unlimited OT every number past regulation is OT, so a GWS period is never
            // produced.
            if (this.GamePeriodType.OT.Allow &&
                this.GamePeriodType.OT.Unlimited)
            {
                return PeriodType.OT;
            }

            int periods = periodnumber - this.GamePeriodType.Periods;

            if (this.GamePeriodType.OT.Allow &&
                periods <= this.GamePeriodType.OT.Count)
            {
                return PeriodType.OT;
            }

            if (this.GamePeriodType.GWS.Allow)
            {
                // Verify that no gws periods have been added

                if (!this.Periods.Any(x => x.Type == PeriodType.GWS))
                {
                    return PeriodType.GWS;
                }
            }

            // nextPeriodExists relies on this exception to detect the end of the sequence.
            throw new MessageException("No more periods allowed");
        }

        private bool nextPeriodExists()
        {
            // Whether a next period exists is tested by running the type calculation and treating
            // any exception as no next period.
            try
            {
                this.getPeriodType(this.CurrentPeriod.Number + 1);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Game status follows the period transitions. Starting a period while the game is ReadyToStart
        /// starts the game, shown as InProgress. Ending the deciding period finishes the game.
        /// Resetting the first period to NotStarted returns the game to ReadyToStart. A broadcast is
        /// skipped when SetGameStatus has already fired one.
        /// </summary>
        private void updateGameStatus(PeriodStatus oldStatus, bool broadcast = true)
        {
            // Stays null when the transition does not change the game status, so only the
            // broadcast below applies.
            GameStatus? status = null;

            // REG/OT/GWS -> Pause

            if (oldStatus == PeriodStatus.NotStarted &&
                this.CurrentPeriod.Status == PeriodStatus.InProgress)
            {
                // Loading file / Go in Pause

                if (this.CurrentGameStatus == GameStatus.ReadyToStart)
                {
                    status = GameStatus.InProgress;
                }
            }

            // getGameIsEnded reads the Ended status that has just been written, so the score and
            // OT count decide here.
            if (oldStatus == PeriodStatus.InProgress &&
                this.CurrentPeriod.Status == PeriodStatus.Ended)
            {
                // Pause -> End

                if (this.getGameIsEnded())
                {
                    status = GameStatus.Ended;
                }
            }

            // Only a reset of the first period returns the game to ReadyToStart; resetting a later
            // period leaves the game status unchanged.
            if (oldStatus == PeriodStatus.InProgress &&
                this.CurrentPeriod.Status == PeriodStatus.NotStarted &&
                this.CurrentPeriod.IsFirstPeriod)
            {
                // Pause -> End (deleted)

                status = GameStatus.ReadyToStart;
            }

            if (status != null)
            {
                this.SetGameStatus(status.Value);
                return;
            }

            if (broadcast)
            {
                base.FireEvent<GameInformationChangedEvent>(new GameInformationChangedEvent());
            }
        }

        /// <summary>
        /// Returns the configured length per type, with GWS having no clock length; any other type
        /// throws.
        /// </summary>
        private Int32 getEstimatedPeriodLength(PeriodType type)
        {
            if (type == PeriodType.Regular)
            {
                return this.GamePeriodType.PeriodLength;
            }
            else if (type == PeriodType.OT)
            {
                return (Int32)this.GamePeriodType.OT.Length;
            }
            else if (type == PeriodType.GWS)
            {
                return 0;
            }

            throw new NotImplementedException();
        }

        /// <summary>
        /// Measured length used when a period ends. Regular returns the stored ActualLength, which
        /// was written as the configured length when the period started; OT ends at the OT goal
        /// time, e.g. a goal at 180 gives 180, and otherwise runs the full OT length.
        /// </summary>
        private Int32 getActualPeriodLength()
        {
            if (this.CurrentPeriod.Type == PeriodType.Regular)
            {
                return this.CurrentPeriod.ActualLength;
            }
            else if (this.CurrentPeriod.Type == PeriodType.GWS)
            {
                return 0;
            }
            else if (this.CurrentPeriod.Type == PeriodType.OT)
            {
                var otgoal = this.LocalGameFile.Game.Helper.Event.GetOTGoal();

                if (otgoal != null)
                {
                    return otgoal.TimeInPeriod;
                }

                return (Int32)this.GamePeriodType.OT.Length;
            }

            throw new NotImplementedException();
        }

        /// <summary>
        /// Asks the chosen team's goalkeeper helper whether a goalkeeper is recorded at the given
        /// period and time point.
        /// </summary>
        private Boolean teamHasStartingGK(Boolean homeTeam, int periodNumber, int periodLength)
        {
            return (homeTeam ? this.LocalGameFile.Game.HomeTeam.Helper : this.LocalGameFile.Game.GuestTeam.Helper).Goalkeeper.GetGKAt(periodNumber, periodLength) != null;
        }

        #endregion

        public Boolean FirstTimeOpenGame { get; private set; }

        public GamePeriodType GamePeriodType { get; private set; }

        #region Game/Period status

        /// <summary>
        /// During regulation this is the scheduled total, e.g. 3 periods of 20 gives 60; once past
        /// regulation it is the sum of the written lengths of all periods.
        /// </summary>
        public Int32 TotalGameTime
        {
            get
            {
                if (this.CurrentPeriod.Type == PeriodType.Regular)
                {
                    return this.GamePeriodType.Periods * this.GamePeriodType.PeriodLength;
                }

                return this.Periods.Sum(x => x.ActualLength);
            }
        }
        /// <summary>
        /// Every GameStatus value in declaration order, built as a new list on each read.
        /// </summary>
        public List<GameStatus> GameStatuses
        {
            get
            {
                return ((IEnumerable<GameStatus>)Enum.GetValues(typeof(GameStatus))).Cast<GameStatus>().ToList();
            }
        }

        /// <summary>
        /// Read straight from the file, so it reflects a status write immediately; SetGameStatus
        /// depends on this.
        /// </summary>
        public GameStatus CurrentGameStatus
        {
            get
            {
                return this.LocalGameFile.Game.Status;
            }
        }

        public String GameStatusDisplay
        {
            get
            {
                GameStatus x = this.CurrentGameStatus;
                // Display text comes from the enum's description rather than its name.
                return x.ToEnumDescription();
            }
        }

        public ExecutionResult ValidateGameStatus(GameStatus newstatusenum)
        {
            int messageCount = 0;
            ExecutionResult result = new ExecutionResult();

            // These checks apply only when making the game Official; every other status returns
            // an empty result. Shot and faceoff figures are validated when intermission statistics
            // are mandatory or when any have been entered.
            if (newstatusenum == GameStatus.Official)
            {
                // The goalkeeper statistics of each period entry are validated into the same
                // result.
                var gk = this.LocalGameFile.Game.Statistics.PeriodStat.Select(x => x.Value.TranslateGKPeriodStatistic()).ToList();
                gk.ForEach(x =>
                {
                    x.Validate(result);
                });

                ShotsFODTO sf = this.LocalGameFile.Game.TranslateToShotsFO();
                Boolean isMandatory = this.LocalGameFile.Game.Setup.IntermissionStatistics.IsMandatory;

                if (isMandatory || sf.TotalFO > 0 || sf.TotalSOG > 0)
                {
                    // Tells the shots and faceoff validation whether no periods have been written
                    // at all.
                    var periodAdded = this.LocalGameFile.Game.Periods.Any();
                    result.Messages.AddRange(sf.Validate(this.LocalGameFile.Game.Statistics, isMandatory, !periodAdded).Messages);
                }

                if (this.LocalGameFile.Game.Setup.IntermissionStatistics.IsMandatory)
                {
                    // A missing or negative count is an error, while zero is accepted.
                    if (this.LocalGameFile.Game.Spectators == null || this.LocalGameFile.Game.Spectators < 0)
                    {
                        result.AddError("Enter a valid number of spectators");
                    }

                    if (!this.LocalGameFile.Game.BestPlayer.Translate(GameEnums.BestPlayerType.Single).IsValid)
                    {
                        var severity = messageCount == 0 ? Severity.Warning : Severity.Info;
                        result.Messages.Add(new Message("No best players has been selected", severity));
                    }

                    if (this.LocalGameFile.Game.Setup.GoalParticipation != null && this.LocalGameFile.Game.Setup.GoalParticipation.IsMandatory)
                    {
                        if (this.LocalGameFile.Game.HomeTeam.Helper.Event.GoalsWithoutPosNeg())
                        {
                            result.AddWarning("Participation is missing from goals made by {0}", this.LocalGameFile.Game.HomeTeam.Name);
                        }

                        if (this.LocalGameFile.Game.GuestTeam.Helper.Event.GoalsWithoutPosNeg())
                        {
                            result.AddWarning("Participation is missing from goals made by {0}", this.LocalGameFile.Game.GuestTeam.Name);
                        }
                    }

                    // Being offline only adds a warning to the result.
                    if (this._Container.Resolve<IConnectionService>().CurrentConnectionStatus != ConnectionStatus.Remote)
                    {
                        result.AddWarning("You are not connected to server");
                    }
                }
            }

            return result;
        }

        public void SetGameStatus(GameStatus newStatus)
        {
            // Setting the current status again is a no-op, with no write and no events.
            if (this.CurrentGameStatus == newStatus)
            {
                return;
            }

            // This is captured before the status is written, because the write changes
            // CurrentGameStatus. ReadyToStart to InProgress is the moment the game starts, and the
            // logged-in user's display name is then set as score keeper.
            Boolean startgame = this.CurrentGameStatus == GameStatus.ReadyToStart && newStatus == GameStatus.InProgress;
            // Written before the score keeper is set and before any event is fired, so listeners
            // read the new status.
            this.LocalGameFileWriter.WriteGameStatusEvent(newStatus);

            if (startgame)
            {
                // Automatically set Score Keeper username

                this._Container.Resolve<IGameOfficialService>().SetScoreKeeper(this._Container.Resolve<ILoginContext>().User.DisplayName);
            }

            base.FireEvent<GameInformationChangedEvent>(new GameInformationChangedEvent());

            // Official is the final state. Listeners are told only after the status has been
            // written and the general change has been broadcast.
            if (newStatus == GameStatus.Official)
            {
                base.FireEvent<GameIsOfficialEvent>(new GameIsOfficialEvent());
            }
        }

        public Boolean IsInterrupted
        {
            get
            {
                return this.LocalGameFile.Game.IsInterrupted;
            }
        }

        public Boolean IsPostponed
        {
            get
            {
                return this.LocalGameFile.Game.IsPostponed;
            }
        }

        #endregion

        #region IPeriodStatusService

        /// <summary>
        /// A new list is translated from the file on every access, so several reads within one
        /// method each query the file again.
        /// </summary>
        public List<Period> Periods
        {
            get
            {
                return this.LocalGameFile.Game.Periods.Select(x => x.Translate()).ToList();
            }
        }

        /// <summary>
        /// Highest-numbered written period; this is null only when the file has no periods, which
        /// performInit prevents.
        /// </summary>
        public Period CurrentPeriod
        {
            get
            {
                return this.Periods.OrderByDescending(x => x.Number).FirstOrDefault();
            }
        }

        /// <summary>
        /// With allAvailable, a regular period that is not written yet can be found through its
        /// placeholder; SingleOrDefault throws if two periods share a number, and throwEx false
        /// returns null instead of throwing on a miss.
        /// </summary>
        public Period GetPeriodByNumber(Int32 number, Boolean allAvailable, bool throwEx = true)
        {
            Period p;

            if (allAvailable)
            {
                p = this.GetAvailablePeriods().SingleOrDefault(x => x.Number == number);
            }
            else
            {
                p = this.Periods.SingleOrDefault(x => x.Number == number);
            }

            if (throwEx && p == null)
            {
                throw new MessageException($"Period {number} not found.");
            }

            return p;
        }

        /// <summary>
        /// During regulation, this returns a freshly built NotStarted placeholder for each
        /// configured regular period, not the written periods. After regulation, only the periods
        /// actually written are available.
        /// </summary>
        public List<Period> GetAvailablePeriods()
        {
            if (this.CurrentPeriod.Type == PeriodType.Regular)
            {
                List<Period> ret = new List<Period>();

                for (int p = 1; p <= this.GamePeriodType.Periods; p++)
                {
                    ret.Add(new Period
                    {
                        Number = p,
                        ActualLength = this.GamePeriodType.PeriodLength,
                        Status = PeriodStatus.NotStarted,
                        Type = PeriodType.Regular,
                    });
                }

                return ret;
            }

            return this.Periods;
        }

        public Period GetLastAvailablePeriod()
        {
            // Used as the deciding period in getGameIsEnded; First throws on an empty list.
            return this.GetAvailablePeriods().OrderByDescending(x => x.Number).First();
        }

        /// <summary>
        /// Collects an error when the current period is the last one, the goalkeeper statistics of
        /// the current period, and a warning for each team with no goalkeeper recorded at the end
        /// time of the current period.
        /// </summary>
        public ExecutionResult ValidateSetNextPeriod()
        {
            ExecutionResult result = new ExecutionResult();

            if (!this.nextPeriodExists())
            {
                result.AddError("Period {0} is the last period.", this.CurrentPeriod.Number);
            }

            this.LocalGameFile.Game.Statistics.PeriodStat[this.CurrentPeriod.Number].TranslateGKPeriodStatistic().Validate(result);

            if (!this.teamHasStartingGK(true, this.CurrentPeriod.Number, this.CurrentPeriod.ActualLength))
            {
                result.AddWarning($"{this.LocalGameFile.Game.HomeTeam.Name} has no starting goalkeeper.");
            }

            if (!this.teamHasStartingGK(false, this.CurrentPeriod.Number, this.CurrentPeriod.ActualLength))
            {
                result.AddWarning($"{this.LocalGameFile.Game.GuestTeam.Name} has no starting goalkeeper.");
            }

            return result;
        }

        public void SetNextPeriod(Boolean broadcast = true)
        {
            // Periods follow one another strictly: the next period is written only after the
            // current one has been ended.
            if (this.CurrentPeriod.Status != PeriodStatus.Ended)
            {
                throw new MessageException("Current period must be ended");
            }

            int number = this.CurrentPeriod.Number + 1;

            PeriodType type = this.getPeriodType(number);
            PeriodStatus status = PeriodStatus.NotStarted;
            // The new period is written with its configured length, e.g. the first OT after 3
            // regular periods gets OT.Length and is NotStarted.
            Int32 len = this.getEstimatedPeriodLength(type);

            this.LocalGameFileWriter.WritePeriodEvent(number, type, status, len, null, null);

            if (broadcast)
            {
                base.FireEvent<GameInformationChangedEvent>(new GameInformationChangedEvent());
            }
        }

        /// <summary>
        /// Deleting the current period makes the previous one current again; period 1 cannot be
        /// deleted, so a current period always remains.
        /// </summary>
        public void SetPrevPeriod()
        {
            if (this.CurrentPeriod.Number == 1)
            {
                throw new MessageException("Current period is the first");
            }

            if (this.CurrentPeriod.Status != PeriodStatus.NotStarted)
            {
                throw new MessageException("Current period must be Not Started");
            }

            // Deletion is allowed only for a NotStarted period, so no game status transition needs
            // rechecking before the broadcast.
            this.LocalGameFileWriter.WritePeriodDeleteEvent(this.CurrentPeriod.Number);
            base.FireEvent<GameInformationChangedEvent>(new GameInformationChangedEvent());
        }

        public List<PeriodStatus> PeriodStatuses
        {
            get
            {
                // Every PeriodStatus value in declaration order, as a new list on each read.
                return ((IEnumerable<PeriodStatus>)Enum.GetValues(typeof(PeriodStatus))).Cast<PeriodStatus>().ToList();
            }
        }

        public Boolean PeriodHasEvents(Int32 periodNumber)
        {
            return this.LocalGameFile.Game.Helper.Event.PeriodHasEvents(periodNumber);
        }

        public void SetCurrentPeriodStatus(PeriodStatus newstatus, Boolean broadcast = true)
        {
            // Ended is let through even when unchanged, so ending an already ended period writes
            // it again with a fresh end time and length. standingsChanged relies on this each time
            // a goal changes the score after the last period has ended.
            if (newstatus == this.CurrentPeriod.Status &&
                newstatus != PeriodStatus.Ended)
            {
                // No change, jump out

                return;
            }

            // A period can be reset to NotStarted only when it has no recorded events, so no event
            // is left pointing at a period that has not begun.
            if (newstatus == PeriodStatus.NotStarted && this.PeriodHasEvents(this.CurrentPeriod.Number))
            {
                throw new MessageException("Please remove all events from period");
            }

            // Captured before the write, because CurrentPeriod reads the file and would return the
            // new status afterwards.
            PeriodStatus oldStatus = this.CurrentPeriod.Status;
            TimeSpan? start, end;

            // Existing times are kept unless the new status replaces one, so a reset to NotStarted
            // leaves the earlier start and end times in place.
            start = this.CurrentPeriod.StartTime;
            end = this.CurrentPeriod.EndTime;
            // For InProgress and NotStarted, the configured length is written. Only Ended replaces it
            // with the measured length.
            int len = this.getEstimatedPeriodLength(this.CurrentPeriod.Type);

            if (newstatus == PeriodStatus.NotStarted)
            {
                // Status = Not Started

                // Do nothing
            }
            else if (newstatus == PeriodStatus.InProgress)
            {
                // Status = Start

                start = DateTime.Now.TimeOfDay;
            }
            else if (newstatus == PeriodStatus.Ended)
            {
                // Status = End

                end = DateTime.Now.TimeOfDay;
                // Ending records both the clock time and the measured length, e.g. an OT ended by
                // a goal at 180 is written with length 180.
                len = this.getActualPeriodLength();
            }

            // Reopening an ended period in an Ended game must first move the game back to
            // InProgress. Otherwise updateGameStatus would see no transition it handles and the game
            // would stay Ended with a running period.
            if (oldStatus == PeriodStatus.Ended &&
                newstatus == PeriodStatus.InProgress &&
                this.CurrentGameStatus == GameStatus.Ended)
            {
                // Game is officiated
                // Rollback status to before finished

                this.SetGameStatus(GameStatus.InProgress);
            }

            // Number and type are taken from the current period, so only its status, length and
            // times change.
            this.LocalGameFileWriter.WritePeriodEvent(this.CurrentPeriod.Number, this.CurrentPeriod.Type, newstatus, len, start, end);

            // Runs after the write so that the old status can be compared with the status just
            // stored.
            this.updateGameStatus(oldStatus, broadcast);

            if (broadcast)
            {
                // Sent in addition to any game-information broadcast so that listeners re-read the
                // period's events.
                base.FireEvent<GameEventsChangedEvent>(new GameEventsChangedEvent());
            }
        }

        #endregion

    }
}
