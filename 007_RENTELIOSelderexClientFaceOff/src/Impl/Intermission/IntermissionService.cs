/*
 * Keeps track of which game period is current and what its status is, for a local game file, and
 * writes new periods to that file as play moves forward or back. performInit must run first: it
 * sets the period configuration, adds period 1 when the file has none, resumes at the highest
 * stored period, and subscribes to clock and info-client events. Clock updates end the current
 * period and advance to the next one. SetCurrentPeriodStatus passes each status change through
 * periodStatusChanged, which writes neutral-zone events when a period starts and ends. The current
 * number and status live only in two fields, and CurrentPeriod stamps that status onto the Period
 * it looks up.
 */
namespace RENTELIO.Selderex.Client.FaceOff.Impl.Intermission;

using System;
using System.Collections.Generic;
using System.Linq;
using Prism.Events;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Client.FaceOff.Events;
using RENTELIO.Selderex.Client.FaceOff.Types;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Teardown;
using RENTELIO.Types.Infrastructure.Messages;

public class IntermissionService : FaceOffImplementationBase, IIntermissionService
{
    /// <summary>
    /// Number of the period in focus; it moves only through performInit, SetNextPeriod and
    /// SetPrevPeriod.
    /// </summary>
    private int _CurrentPeriodNumber;
    /// <summary>
    /// Status is held here rather than read from the game file, and it overrides the Status of
    /// whatever CurrentPeriod returns.
    /// </summary>
    private GameEnums.PeriodStatus _CurrentPeriodStatus;
    private IEventSubscriptionsService _eventSubscriptionsService;

    public IntermissionService(IEventSubscriptionsService ees)
    {
        this._eventSubscriptionsService = ees;
    }

    /// <summary>
    /// True only when performInit found no stored periods and created period 1 itself.
    /// </summary>
    public bool FirstTimeOpenGame { get; private set; }

    public override void performInit()
    {
        // Must be set before createPeriod or getPeriodType run, because both read GamePeriodType.
        GamePeriodType = this.LocalGameFile.Game.Setup.Periods.Translate();

        if (this.LocalGameFile.Game.Periods.Count == 0)
        {
            var period = createPeriod(1);
            // The first period puts the home team on the left, and the side is recorded with an
            // automatic origin.
            var homeSidle = TeamEnums.Side.Left;
            LocalGameFileWriter.WritePeriodEvent(period, homeSidle, TeamEnums.SideOrigin.Auto);
            FireEvent<TeamSidesChangedEvent>(new TeamSidesChangedEvent());
            FirstTimeOpenGame = true;
        }
        else
        {
            FirstTimeOpenGame = false;
        }

        // Resumes at the highest stored period; InProgress if it already has events, otherwise
        // NotStarted.
        this._CurrentPeriodNumber = this.LocalGameFile.Game.Periods.OrderByDescending(x => x.Number).First().Number;
        this.SetCurrentPeriodStatus(PeriodHasEvents(this._CurrentPeriodNumber) ? GameEnums.PeriodStatus.InProgress : GameEnums.PeriodStatus.NotStarted, true);
        // Fired even if the status call above returned early without broadcasting, so listeners
        // always get one update on init.
        this.FireEvent<GameInformationChangedEvent>(null);
        this._eventSubscriptionsService.Subscribe<InfoClientEventFilesChanged>(
            x => this.handleInfoClientGameFiles(x));
        this._eventSubscriptionsService.Subscribe<InfoClientEventConnectedClients>(
            x => this.handleInfoClientConnected(x));
        this._eventSubscriptionsService.Subscribe<ClockUpdateEvent>(this.handleGameTimeChanged);
    }

    /// <summary>
    /// If the clock reports the current period as ended, it is marked Ended. If the clock has moved
    /// past it, it is forced to Ended first, because SetNextPeriod throws otherwise, and then the
    /// service advances. Example: current 2, clock 3 ends period 2 and enters period 3. Each update
    /// advances one period at most.
    /// </summary>
    private void handleGameTimeChanged(ClockUpdateEvent ev)
    {
        if (this._GameTimeService.CurrentPeriod == this._CurrentPeriodNumber && this._GameTimeService.IsPeriodEnded)
        {
            this.SetCurrentPeriodStatus(GameEnums.PeriodStatus.Ended);
        }
        else if (this._GameTimeService.CurrentPeriod > this._CurrentPeriodNumber)
        {
            if (this._CurrentPeriodStatus != GameEnums.PeriodStatus.Ended)
            {
                this.SetCurrentPeriodStatus(GameEnums.PeriodStatus.Ended);
            }

            this.SetNextPeriod();
        }
    }

    /// <summary>
    /// Stored periods take priority. Example with 3 regular periods and OT allowed with a count of
    /// 1 (not unlimited): 3 is Regular, 4 gives otno 1 and is OT, 5 gives otno 2 and throws. GWS is
    /// never produced for a number that is not stored.
    /// </summary>
    private GameEnums.PeriodType getPeriodType(int periodnumber)
    {
        var p = this.Periods.SingleOrDefault(x => x.Number == periodnumber);
        if (p != null)
        {
            return p.Type;
        }

        // Numbers up to the configured regular count are regular; beyond that, allowed unlimited
        // overtime makes any higher number overtime.
        if (periodnumber <= GamePeriodType.Periods)
        {
            return GameEnums.PeriodType.Regular;
        }

        if (GamePeriodType.OT.Allow && GamePeriodType.OT.Unlimited)
        {
            return GameEnums.PeriodType.OT;
        }

        var otno = periodnumber - GamePeriodType.Periods;
        if (GamePeriodType.OT.Allow && otno <= GamePeriodType.OT.Count)
        {
            return GameEnums.PeriodType.OT;
        }

        throw new MessageException("No more periods allowed");
    }

    /// <summary>
    /// A GWS period gets only a number and a type; its length and status keep their defaults.
    /// </summary>
    private Period createPeriod(int periodnumber)
    {
        switch (getPeriodType(periodnumber))
        {
            case GameEnums.PeriodType.Regular:
                return new Period
                {
                    ActualLength = GamePeriodType.PeriodLength,
                    Type = GameEnums.PeriodType.Regular,
                    Status = GameEnums.PeriodStatus.NotStarted,
                    Number = periodnumber
                };
            case GameEnums.PeriodType.OT:
                return new Period
                {
                    Number = periodnumber,
                    ActualLength = GamePeriodType.OT.Length,
                    Type = GameEnums.PeriodType.OT,
                    Status = GameEnums.PeriodStatus.NotStarted
                };
            case GameEnums.PeriodType.GWS:
                return new Period
                {
                    Number = periodnumber,
                    Type = GameEnums.PeriodType.GWS
                };
            default:
                throw new MessageException("Invalid periodstatus!");
        }
    }

    /// <summary>
    /// Supplies the length estimate passed to Translate when Periods builds its list; GWS is
    /// estimated at zero.
    /// </summary>
    private int getEstimatedPeriodLength(GameEnums.PeriodType type)
    {
        if (type == GameEnums.PeriodType.Regular)
        {
            return GamePeriodType.PeriodLength;
        }

        if (type == GameEnums.PeriodType.OT)
        {
            return GamePeriodType.OT.Length;
        }

        if (type == GameEnums.PeriodType.GWS)
        {
            return 0;
        }

        throw new ArgumentOutOfRangeException(nameof(type));
    }

    /// <summary>
    /// Treats any exception from getPeriodType as "no next period"; the period type itself is
    /// discarded.
    /// </summary>
    private bool nextPeriodExists()
    {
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
    /// During regulation this is the planned regulation time, e.g. 3 periods × 20 = 60, whether or
    /// not those periods exist yet. After regulation it is the sum of ActualLength over the stored
    /// periods.
    /// </summary>
    public int TotalGameTime
    {
        get
        {
            return this.CurrentPeriod.Type == GameEnums.PeriodType.Regular
                ? this.GamePeriodType.Periods * this.GamePeriodType.PeriodLength
                : this.Periods.Sum(x => x.ActualLength);
        }
    }

    public bool PeriodHasEvents(int periodNumber)
    {
        return this.LocalGameFile.Game.Helper.Event.PeriodHasEvents(periodNumber);
    }

    /// <summary>
    /// With allAvailable, lookup goes through GetAvailablePeriods, so a regular period not yet
    /// created can still be found. With throwEx false, a missing number returns null.
    /// </summary>
    public Period GetPeriodByNumber(int Number, bool allAvailable, bool throwEx = true)
    {
        Period period;
        if (allAvailable)
        {
            period = this.GetAvailablePeriods().SingleOrDefault(x => x.Number == Number);
        }
        else
        {
            period = this.Periods.SingleOrDefault(x => x.Number == Number);
        }

        if (throwEx && period == null)
        {
            throw new MessageException($"Period {Number} not found.");
        }

        return period;
    }

    public Period CurrentPeriod
    {
        get
        {
            var p = this.Periods.SingleOrDefault(x => x.Number == this._CurrentPeriodNumber);
            p.Status = this._CurrentPeriodStatus;
            return p;
        }
    }

    public Period GetLastAvailablePeriod()
    {
        // Skips GWS periods and returns the highest remaining number; First throws if none remain.
        return this.GetAvailablePeriods().Where(x => x.Type != GameEnums.PeriodType.GWS).OrderByDescending(x => x.Number).First();
    }

    public List<Period> Periods
    {
        // Rebuilt from the game file on every read, so callers get a new list each time.
        get { return this.LocalGameFile.Game.Periods.Select(x => x.Translate(getEstimatedPeriodLength(x.Type))).ToList(); }
    }

    public List<Period> GetAvailablePeriods()
    {
        // During regulation every regular period is offered even if not yet created, each marked
        // NotStarted; after regulation only stored periods are returned.
        if (this.CurrentPeriod.Type == GameEnums.PeriodType.Regular)
        {
            var p = new List<Period>();
            for (var i = 1; i <= this.GamePeriodType.Periods; i++)
            {
                p.Add(new Period
                {
                    Number = i,
                    ActualLength = GamePeriodType.PeriodLength,
                    Status = GameEnums.PeriodStatus.NotStarted,
                    Type = GameEnums.PeriodType.Regular
                });
            }

            return p;
        }

        return this.Periods;
    }

    public List<GameEnums.PeriodStatus> PeriodStatuses
    {
        // Lists every PeriodStatus value, in ascending order of its underlying value.
        get { return Enum.GetValues(typeof(GameEnums.PeriodStatus)).Cast<GameEnums.PeriodStatus>().ToList(); }
    }

    public GamePeriodType GamePeriodType { get; private set; }

    /// <summary>
    /// Ended may be set again; periodStatusChanged then sees Ended→Ended and writes nothing, but
    /// the broadcast still fires.
    /// </summary>
    public void SetCurrentPeriodStatus(GameEnums.PeriodStatus newstatus, bool broadcast = true)
    {
        var oldstatus = this._CurrentPeriodStatus;
        if (newstatus == oldstatus && newstatus != GameEnums.PeriodStatus.Ended) // only ended can be set twice
        {
            return;
        }

        this._CurrentPeriodStatus = newstatus;
        this.periodStatusChanged(oldstatus);

        if (broadcast)
        {
            FireEvent<GameInformationChangedEvent>(null);
        }
    }

    public ExecutionResult ValidateSetNextPeriod()
    {
        ExecutionResult er = new ExecutionResult();
        // Checks only whether a next period number is allowed, not the Ended precondition that
        // SetNextPeriod enforces.
        if (!this.nextPeriodExists())
        {
            er.AddError("Period {0} is the last period.", this.CurrentPeriod.Number);
        }

        return er;
    }

    public void SetNextPeriod(bool broadcast = true)
    {
        if (this._CurrentPeriodStatus != GameEnums.PeriodStatus.Ended)
        {
            throw new MessageException("Current period must be ended");
        }

        // A stored successor, e.g. one left behind after SetPrevPeriod, is reused instead of
        // created again.
        var p = this.Periods.SingleOrDefault(x => x.Number == this._CurrentPeriodNumber + 1);
        if (p == null)
        {
            p = this.createPeriod(this._CurrentPeriodNumber + 1);
            // The new period's home side starts from the current period's stored side; Single
            // throws if the current period is not stored.
            var homeSidle = this.LocalGameFile.Game.Periods.Single(x => x.Number == this._CurrentPeriodNumber).HomeSide;
            // Regular periods always swap sides, OT periods only when SwapSides is set, GWS never.
            // Example: Left in period 1 becomes Right in period 2.
            if (this.shouldChangeSides(p))
            {
                homeSidle = TeamEnums.OtherSide(homeSidle);
            }

            LocalGameFileWriter.WritePeriodEvent(p, homeSidle, TeamEnums.SideOrigin.Auto);
        }

        this._CurrentPeriodNumber = p.Number;
        // A revisited period that already has a successor counts as Ended, otherwise InProgress if
        // it has events, else NotStarted.
        this._CurrentPeriodStatus = this.calculateStatus(p.Number);

        if (broadcast)
        {
            FireEvent<GameInformationChangedEvent>(null);
            FireEvent<EventsListChangedEvent>(null);
            FireEvent<TeamSidesChangedEvent>(new TeamSidesChangedEvent());
        }
    }

    /// <summary>
    /// Moves back one period and treats it as Ended. The period being left is deleted from the file
    /// only if it is NotStarted, has no events and is the highest stored, so an empty period
    /// created by advancing is removed again.
    /// </summary>
    public void SetPrevPeriod()
    {
        if (this._CurrentPeriodNumber == 1)
        {
            throw new MessageException("Current period is the first");
        }

        var p = this.Periods.SingleOrDefault(x => x.Number == this._CurrentPeriodNumber - 1);
        if (this._CurrentPeriodStatus == GameEnums.PeriodStatus.NotStarted &&
            !this.PeriodHasEvents(this._CurrentPeriodNumber) &&
            !this.Periods.Any(x => x.Number > this._CurrentPeriodNumber))
        {
            LocalGameFileWriter.WritePeriodDeleteEvent(this.CurrentPeriod);
        }

        this._CurrentPeriodNumber = p.Number;
        this._CurrentPeriodStatus = GameEnums.PeriodStatus.Ended;

        FireEvent<GameInformationChangedEvent>(null);
        FireEvent<EventsListChangedEvent>(null);
        FireEvent<TeamSidesChangedEvent>(new TeamSidesChangedEvent());
    }

    private GameEnums.PeriodStatus calculateStatus(int periodno)
    {
        var hasnext = this.Periods.Any(x => x.Number == periodno + 1);
        if (hasnext)
        {
            return GameEnums.PeriodStatus.Ended;
        }

        var hasevents = PeriodHasEvents(periodno);
        if (hasevents)
        {
            return GameEnums.PeriodStatus.InProgress;
        }

        return GameEnums.PeriodStatus.NotStarted;
    }

    private bool shouldChangeSides(Period newPeriod)
    {
        return newPeriod.Type == GameEnums.PeriodType.Regular || newPeriod.Type == GameEnums.PeriodType.OT && this.GamePeriodType.OT.SwapSides;
    }

    /// <summary>
    /// Asks the game client, through CallGame, for its highest-numbered period, or null if it has
    /// none.
    /// </summary>
    private RENTELIO.Statistics.SingleGame.Game.Domain.Period getCurrentGamePeriod()
    {
        return CallGame(g =>
            g.Periods?.OrderByDescending(x => x.Number).FirstOrDefault()).Value;
    }

    /// <summary>
    /// Runs only while a Game client is connected. With checkstatus, an in-progress local period is
    /// ended when the game reports that same period as Ended. A difference in period number only
    /// raises GameChangedPeriodEvent with its direction; the local period itself is not moved here.
    /// </summary>
    private void checkPeriodAgainstGame(bool checkstatus = false)
    {
        if (this._InfoClient == null || this._InfoClient.ConnectedClients == null ||
            !this._InfoClient.ConnectedClients.Contains(ClientEnums.Type.Game))
        {
            return;
        }

        var gameperiod = this.CallGame(g =>
            g.Periods?.OrderByDescending(x => x.Number).FirstOrDefault()).Value;
        if (gameperiod != null)
        {
            if (checkstatus && gameperiod.Number == this.CurrentPeriod.Number && gameperiod.Status == GameEnums.PeriodStatus.Ended && this.CurrentPeriod.Status == GameEnums.PeriodStatus.InProgress)
            {
                this.SetCurrentPeriodStatus(GameEnums.PeriodStatus.Ended);
            }

            if (gameperiod.Number > this.CurrentPeriod.Number)
            {
                FireEvent(new GameChangedPeriodEvent()
                {
                    ToNext = true
                });
            }
            else if (gameperiod.Number < this.CurrentPeriod.Number)
            {
                FireEvent(new GameChangedPeriodEvent()
                {
                    ToPrevious = true
                });
            }
        }
    }

    private void handleInfoClientConnected(InfoClientEventConnectedClients ev)
    {
        if (ev.Clients != null)
        {
            // Connected clients arrive as strings, so the Game enum is compared by its name.
            if (ev.Clients.Contains(ClientEnums.Type.Game.ToString()))
            {
                this.checkPeriodAgainstGame();
            }
        }
    }

    private void handleInfoClientGameFiles(InfoClientEventFilesChanged ev)
    {
        if (ev.ClientType == ClientEnums.Type.Game)
        {
            this.checkPeriodAgainstGame(true);
        }
    }

    /// <summary>
    /// Returns whether a neutral-zone event was written. At time 0 it is skipped when the helper
    /// reports zone changes for the period with no time given; at the period's full length it is
    /// skipped when one already exists at that time.
    /// </summary>
    private bool addNeutralZoneEvent(int time)
    {
        if (this.LocalGameFile.Game.Helper.Event.PeriodHasZoneChanges(this._CurrentPeriodNumber, null) && time == 0)
        {
            return false;
        }

        if (this.LocalGameFile.Game.Helper.Event.PeriodHasZoneChanges(this._CurrentPeriodNumber, time) && time == this.CurrentPeriod.ActualLength)
        {
            return false;
        }

        var zone = this.LocalGameFile.Game.Setup.Zones.Single(x => x.Enum == GameEnums.Zone.Neutral).Translate();
        var pzc = new PossZoneChanged
        {
            GameTime = time,
            Period = this.CurrentPeriod,
            Zone = zone
        };
        LocalGameFileWriter.WriteActionEvent(pzc);
        // Tells listeners the zone is now neutral, matching the event just written.
        FireEvent<ZoneChangedEvent>(new ZoneChangedEvent
        {
            NewZone = zone.Enum
        });
        return true;
    }

    /// <summary>
    /// Only two transitions write anything: NotStarted→InProgress adds a neutral zone at 0, and
    /// InProgress→Ended adds one at the end. A regular period ends at its full length, e.g. 20,
    /// while OT uses the clock's time in period. Other transitions, such as NotStarted→Ended, write
    /// nothing.
    /// </summary>
    private void periodStatusChanged(GameEnums.PeriodStatus oldstatus)
    {
        var newstatus = this._CurrentPeriodStatus;

        var shouldnotify = false;
        if (oldstatus == GameEnums.PeriodStatus.NotStarted && newstatus == GameEnums.PeriodStatus.InProgress)
        {
            shouldnotify = this.addNeutralZoneEvent(0);
        }
        else if (oldstatus == GameEnums.PeriodStatus.InProgress && newstatus == GameEnums.PeriodStatus.Ended)
        {
            var time = this.CurrentPeriod.Type == GameEnums.PeriodType.Regular ? this.CurrentPeriod.ActualLength : this._GameTimeService.TimeInPeriod;
            shouldnotify = this.addNeutralZoneEvent(time);
        }

        // Team and event-list listeners are notified only when a zone event was actually written.
        if (shouldnotify)
        {
            FireEvent<TeamChangedEvent>(null);
            FireEvent<EventsListChangedEvent>(null);
        }
    }
}
