/*
 * Models one game. It holds the setup, the two teams, the periods, game breaks, referees, game
 * officials and an optional GWS, and derives status flags and online status text from them. Each
 * online view is built twice, as plain English strings and as Message objects built from keys,
 * through parallel chains of checks. Those checks go from interruption to game status to period
 * status, then to time-outs, pulled goalies, period-type powerplays and skater counts. Statistics
 * and the display event list are built on first read and cached until ClearStatistics or
 * ClearDisplayList drops them. CurrentGameTime reads the last entry of the cached display list.
 */
namespace RENTELIO.Statistics.SingleGame.Game.Domain
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Base.Enums;
    using Base.Extensions;
    using Common.Domain;
    using Display;
    using Domain.Events;
    using Domain.GamePreview;
    using Domain.Helpers.Game;
    using Statistics;
    using Store;
    using Types.Constants;
    using Types.Infrastructure.Messages;

    /// <summary>
    /// Reads from the periods, breaks and team helpers on every property access, so status and
    /// situation text follow the current data without any explicit refresh call.
    /// </summary>
    public class Game : GameBase
    {
        /// <summary>
        /// Cache behind Statistics; null means the next read builds a fresh Statistics.Game from
        /// this game.
        /// </summary>
        private Statistics.Game _gamestat;
        /// <summary>
        /// Cache behind DisplayList; null means the next read rebuilds it through
        /// DisplayEventList.Construct.
        /// </summary>
        private DisplayEventList _displayeventlist;

        public override GameSetupBase GetSetup()
        {
            return Setup;
        }

        public override Common.Domain.TeamBase GetHomeTeam()
        {
            return this.HomeTeam;
        }

        public override Common.Domain.TeamBase GetGuestTeam()
        {
            return this.GuestTeam;
        }

        #region Basic

        public GamePreview.GamePreview GamePreview { get; private set; }

        public GameSetup Setup { get; private set; }

        /// <summary>
        /// Break events found by EventId; GetEventById uses SingleOrDefault here, so two breaks
        /// sharing an EventId make that lookup throw.
        /// </summary>
        internal HashSet<GameBreakEvent> GameBreaks { get; private set; }

        public Team HomeTeam { get; internal set; }

        public Team GuestTeam { get; internal set; }

        public GameEnums.GameStatus Status { get; set; }

        /// <summary>
        /// True for both Ended and Official, so an official game also counts as ended everywhere
        /// this flag is used.
        /// </summary>
        public bool IsEnded
        {
            get
            {
                if (this.Status == GameEnums.GameStatus.Ended || this.Status == GameEnums.GameStatus.Official)
                {
                    return true;
                }

                return false;
            }
        }

        public bool IsOfficial
        {
            get
            {
                if (this.Status == GameEnums.GameStatus.Official)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Relies on the enum's declared order: InProgress and every status with a greater value
        /// count as started, including Ended and Official.
        /// </summary>
        public bool IsStarted
        {
            get
            {
                if (this.Status >= GameEnums.GameStatus.InProgress)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Uses the most recent interrupted break. With no ResumeAt the game stays interrupted;
        /// with one, it is interrupted only while ResumeAt is later than the local clock, so the
        /// result can turn false with no change to the data.
        /// </summary>
        public bool IsInterrupted
        {
            get
            {
                var lastInterruptedBreak = Helper.Event.GetLastInterruptedEvent();
                if (lastInterruptedBreak != null)
                {
                    if (lastInterruptedBreak.ResumeAt != null)
                    {
                        return lastInterruptedBreak.ResumeAt > DateTime.Now;
                    }

                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Same rule as IsInterrupted, applied to the most recent postponed break: open-ended
        /// without ResumeAt, otherwise postponed until the local clock passes ResumeAt.
        /// </summary>
        public bool IsPostponed
        {
            get
            {
                var lastPostponedBreak = Helper.Event.GetLastPostponedBreak();
                if (lastPostponedBreak != null)
                {
                    if (lastPostponedBreak.ResumeAt != null)
                    {
                        return lastPostponedBreak.ResumeAt > DateTime.Now;
                    }

                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Maps the type of the last ended period to a result type, e.g. a game whose last ended
        /// period is OT yields Overtime. Throws MessageException when the game is not ended, has no
        /// ended period, or ended in any other period type.
        /// </summary>
        public GameEnums.ResultType ResultType
        {
            get
            {
                if (this.IsEnded == false)
                {
                    throw new MessageException("Game is not ended");
                }

                if (Helper.Period.LastEndedPeriod == null)
                {
                    throw new MessageException("Game has no ended periods");
                }

                switch (Helper.Period.LastEndedPeriod.Type)
                {
                    case GameEnums.PeriodType.Regular:
                        return GameEnums.ResultType.Regular;
                    case GameEnums.PeriodType.OT:
                        return GameEnums.ResultType.Overtime;
                    case GameEnums.PeriodType.GWS:
                        return GameEnums.ResultType.GWS;
                    default:
                        throw new MessageException("Illegal Period Type in ended game");
                }
            }
        }

        public GameEnums.ResultStatus ResultStatus
        {
            get
            {
                return GameEnums.ToResultStatus(this.Status);
            }
        }

        public int? ScorekeeperUserId { get; internal set; }
        #endregion

        #region GameStatus OnLine Display
        /// <summary>
        /// Highest-numbered period whatever its status, so a period that is added but not started
        /// already counts as current. Null when there are no periods, and re-sorted on every
        /// access.
        /// </summary>
        private Period CurrentPeriod
        {
            get
            {
                return Periods.OrderByDescending(x => x.Number).FirstOrDefault();
            }
        }

        /// <summary>
        /// Checks in order: ended (finished versus official), no period yet, then the current
        /// period's status. For example, period 2 not yet started gives "Waiting for " followed by
        /// its FullName.
        /// </summary>
        public string GameStatusOnlineDisplay
        {
            get
            {
                if (IsEnded)
                {
                    if (IsOfficial == false)
                    {
                        return "Game Finished";
                    }

                    return "Final Score";
                }

                Period period = CurrentPeriod;
                if (period == null)
                {
                    return "Game Not Started";
                }

                string periodName = period.FullName;
                switch (period.Status)
                {
                    case GameEnums.PeriodStatus.NotStarted: return string.Format("Waiting for {0}", periodName);
                    case GameEnums.PeriodStatus.InProgress: return string.Format("{0}", periodName);
                    case GameEnums.PeriodStatus.Ended: return string.Format("{0} ended", periodName);
                    default: return string.Format("{0}", periodName);
                }
            }
        }

        /// <summary>
        /// Message twin of GameStatusOnlineDisplay, with one extra step: postponement is checked
        /// before the period. A ResumeAt falling today is formatted as a time only, a later one as
        /// date and time, and a missing ResumeAt gets a key with no argument.
        /// </summary>
        public Message GameStatusOnlineMessage
        {
            get
            {
                if (IsEnded)
                {
                    if (IsOfficial == false)
                    {
                        return new Message("@GTR4");
                    }

                    return new Message("@GTR5");
                }

                Period period = CurrentPeriod;
                string periodName;

                if (IsPostponed)
                {
                    var postPoned = Helper.Event.GetLastPostponedBreak();
                    if (postPoned.ResumeAt.HasValue == false)
                    {
                        return new Message("@GTR15");
                    }

                    if (postPoned.ResumeAt.Value.Date == DateTime.Today)
                    {
                        return new Message("@GTR16", postPoned.ResumeAt.Value.ToRENTELIOTimeFormat());
                    }

                    return new Message("@GTR16", postPoned.ResumeAt.Value.ToRENTELIODateTimeFormat());
                }

                if (period == null)
                {
                    return new Message("@GTR11");
                }

                // Uses FullNameInternational rather than FullName; only the not-started message
                // lowercases it.
                periodName = period.FullNameInternational;
                switch (period.Status)
                {
                    case GameEnums.PeriodStatus.NotStarted: return new Message("@GTR12", periodName.ToLower());
                    case GameEnums.PeriodStatus.InProgress: return new Message(periodName);
                    case GameEnums.PeriodStatus.Ended: return new Message("@GTR13", periodName);
                    default: return new Message(periodName);
                }
            }
        }
        #endregion

        #region Game Situation OnLine Display

        /// <summary>
        /// Each team needs at least 10 playing non-goalkeepers and at least 1 playing goalkeeper.
        /// For example, a home team with 9 skaters and 2 goalkeepers makes this false whatever the
        /// guest team has.
        /// </summary>
        public bool IsLineUpReady()
        {
            var home = HomeTeam.Players.Where(x => x.IsPlayingInGame && !x.IsGK).Count();
            var hgk = HomeTeam.Players.Where(x => x.IsPlayingInGame && x.IsGK).Count();
            var guest = GuestTeam.Players.Where(x => x.IsPlayingInGame && !x.IsGK).Count();
            var ggk = GuestTeam.Players.Where(x => x.IsPlayingInGame && x.IsGK).Count();
            return (home >= 10 && hgk >= 1 && guest >= 10 && ggk >= 1);
        }

        /// <summary>
        /// Looks only at the value passed in, not the CurrentGameTime fallback used by its callers,
        /// so a null clock argument never reports a time-out.
        /// </summary>
        private bool isTimeOut(int? gameClockTimeInPeriod, Team team)
        {
            if (gameClockTimeInPeriod == null || CurrentPeriod == null)
            {
                return false;
            }

            // Time-outs are matched by clock time within the current period's number, not by total
            // game time.
            return team.Helper.Event.IsTimeOutAtTime(gameClockTimeInPeriod.Value, CurrentPeriod.Number);
        }

        private string GetGSOnlineDisplayInterrupted()
        {
            return "Game is interrupted";
        }

        private string GetGSOnlineDisplayNotStarted()
        {
            if (IsLineUpReady())
            {
                return string.Format("Line-up ready");
            }

            return string.Empty;
        }

        private string GetGSOnlineDisplayReadyToStart()
        {
            return string.Format("Starting Line-up ready");
        }

        /// <summary>
        /// Checks run in a fixed order and the first hit wins: time-out (home before guest), pulled
        /// goalie (home before guest), period-type powerplay, then powerplay or even-strength
        /// skater counts.
        /// </summary>
        private string GetGSOnlineDisplayInProgress(int? gameClockTimeInPeriod)
        {
            if (CurrentPeriod == null || CurrentPeriod.Status != GameEnums.PeriodStatus.InProgress)
            {
                return string.Empty;
            }

            var periodno = CurrentPeriod.Number;
            // A null argument falls back to the clock derived from the last display event; if that
            // is missing too, gclock stays null.
            var gclock = gameClockTimeInPeriod ?? CurrentGameTime?.TimeInPeriod;
            // Goalie and penalty state is queried one time unit past the clock, e.g. clock 0
            // queries 1. With no clock at all the query time is 0.
            var gclockFW = gclock.HasValue ? gclock.Value + 1 : 0;

            if (isTimeOut(gameClockTimeInPeriod, HomeTeam) == true)
            {
                return string.Format("Time out for {0}", HomeTeam.Shortname);
            }

            if (isTimeOut(gameClockTimeInPeriod, GuestTeam) == true)
            {
                return string.Format("Time out for {0}", GuestTeam.Shortname);
            }

            // A null goalkeeper at the forward-shifted time is reported as a pulled goalie.
            if (HomeTeam.Helper.Goalkeeper.GetGKAt(periodno, gclockFW, null) == null)
            {
                return string.Format("{0} pulled goalie", HomeTeam.Shortname);
            }

            if (GuestTeam.Helper.Goalkeeper.GetGKAt(periodno, gclockFW, null) == null)
            {
                return string.Format("{0} pulled goalie", GuestTeam.Shortname);
            }

            // Regular periods use the regular skater count; any other period type uses the OT
            // setup.
            int onIceMax = CurrentPeriod.Type == GameEnums.PeriodType.Regular ? Setup.Periods.Regular.SkaterCount : Setup.Periods.OT.SkaterCount;

            // Converts the period-relative time to total game time by adding the ActualLength of
            // all earlier periods. For example, period 3 at clock 100 with earlier lengths of 1200
            // each gives 101 + 2400 = 2501.
            var time = gclockFW + Periods.Where(x => x.Number < periodno).Sum(x => x.ActualLength);
            var homeGsAffPen = HomeTeam.Helper.Penalty.countGSAffectingPenalties(time);
            var guestGSAffPen = GuestTeam.Helper.Penalty.countGSAffectingPenalties(time);

            // The situation is from the home team's view; SH1 or SH2 therefore means the guest
            // team has the powerplay.
            var gsHome = HomeTeam.Helper.Penalty.GameSituation(gclockFW, periodno);

            int skaterHome = HomeTeam.Helper.Penalty.CountSkaters(gclockFW, periodno);
            int skaterGuest = GuestTeam.Helper.Penalty.CountSkaters(gclockFW, periodno);
            // A non-empty period-type message overrides the skater-count messages below; it can
            // only be non-empty when the on-ice maximum differs from
            // GameConstants.OnIceMaxSkaterCount.
            var periodBasedMsg = GetGSOnlineDisplayInProgressByPeriodType(gsHome, homeGsAffPen, guestGSAffPen);
            if (periodBasedMsg.HasValue())
            {
                return periodBasedMsg;
            }

            var powerPlayBaseString = "Powerplay ({0} on {1}) for {2}";
            // Home on a powerplay, by one skater or by two.
            if (gsHome == GameEnums.GameSituation.PP1 || gsHome == GameEnums.GameSituation.PP2)
            {
                // The team with the advantage is named last and its skater count goes first.
                return string.Format(powerPlayBaseString, skaterHome, skaterGuest, HomeTeam.Shortname);
            }

            if (gsHome == GameEnums.GameSituation.SH1 || gsHome == GameEnums.GameSituation.SH2)
            {
                // Guest powerplay: the counts are swapped so the guest's count still comes first.
                return string.Format(powerPlayBaseString, skaterGuest, skaterHome, GuestTeam.Shortname);
            }

            // Even strength is shown only at 3 on 3 or 4 on 4, and only when the period's on-ice
            // maximum equals GameConstants.OnIceMaxSkaterCount. Other setups and other equal
            // counts give an empty string.
            if ((skaterHome == 3 && skaterGuest == 3) || (skaterHome == 4 && skaterGuest == 4))
            {
                var skaterBaseString = "{0} on {1}";
                if (onIceMax != GameConstants.OnIceMaxSkaterCount)
                {
                    return string.Empty;
                }

                return string.Format(skaterBaseString, skaterHome.ToCharacters(), skaterGuest.ToCharacters());
            }

            return string.Empty;
        }

        /// <summary>
        /// Applies only when the period's on-ice maximum differs from
        /// GameConstants.OnIceMaxSkaterCount. A powerplay is reported only when the opponent's
        /// situation-affecting penalties push the maximum below GameConstants.OnIceMinSkaterCount.
        /// With a maximum of 3, a minimum of 3 and one such penalty, 3 - 1 = 2 is below the
        /// minimum, so a powerplay is shown. Callers must have checked that CurrentPeriod is not
        /// null.
        /// </summary>
        private string GetGSOnlineDisplayInProgressByPeriodType(GameEnums.GameSituation gsHome, int homeGsAffPen, int guestGSAffPen)
        {
            var powerPlayBaseString = "Powerplay for {0}";

            int onIceMax = CurrentPeriod.Type == GameEnums.PeriodType.Regular ? Setup.Periods.Regular.SkaterCount : Setup.Periods.OT.SkaterCount;
            if (onIceMax == GameConstants.OnIceMaxSkaterCount)
            {
                return string.Empty;
            }

            var onIceMin = GameConstants.OnIceMinSkaterCount;
            var teamAdvantage = GameEnums.ToTeamAdvantage(gsHome);
            if (teamAdvantage == GameEnums.TeamAdvantage.Home)
            {
                if (onIceMax - guestGSAffPen >= onIceMin)
                {
                    return string.Empty;
                }

                return string.Format(powerPlayBaseString, HomeTeam.Shortname);
            }

            if (teamAdvantage == GameEnums.TeamAdvantage.Guest)
            {
                if (onIceMax - homeGsAffPen >= onIceMin)
                {
                    return string.Empty;
                }

                return string.Format(powerPlayBaseString, GuestTeam.Shortname);
            }

            return string.Empty;
        }

        /// <summary>
        /// Message twin of GetGSOnlineDisplayInProgressByPeriodType. Null plays the role of the
        /// empty string there and tells the caller to go on to the skater-count checks.
        /// </summary>
        private Message GetGSOnlineMessageInProgressByPeriodType(GameEnums.GameSituation gsHome, int homeGsAffPen, int guestGSAffPen)
        {
            int onIceMax = CurrentPeriod.Type == GameEnums.PeriodType.Regular ? Setup.Periods.Regular.SkaterCount : Setup.Periods.OT.SkaterCount;
            if (onIceMax == GameConstants.OnIceMaxSkaterCount)
            {
                return null;
            }

            var onIceMin = GameConstants.OnIceMinSkaterCount;
            var teamAdvantage = GameEnums.ToTeamAdvantage(gsHome);
            if (teamAdvantage == GameEnums.TeamAdvantage.Home)
            {
                if (onIceMax - guestGSAffPen >= onIceMin)
                {
                    return null;
                }

                return new Message("@GTR14", HomeTeam.Shortname);
            }

            if (teamAdvantage == GameEnums.TeamAdvantage.Guest)
            {
                if (onIceMax - homeGsAffPen >= onIceMin)
                {
                    return null;
                }

                return new Message("@GTR14", GuestTeam.Shortname);
            }

            return null;
        }

        private string GetGSOnlineDisplayEnded()
        {
            return string.Format("Game ended");
        }

        private string GetGSOnlineDisplayOfficial()
        {
            return string.Format("Final score");
        }

        /// <summary>
        /// An interruption overrides every game status; otherwise the status picks the text
        /// builder, and an unknown status gives an empty string.
        /// </summary>
        public string GetCurrentGameSituationOnlineDisplay(int? gameClockTimeInPeriod)
        {
            if (IsInterrupted)
            {
                return GetGSOnlineDisplayInterrupted();
            }

            switch (Status)
            {
                case GameEnums.GameStatus.NotStarted: return GetGSOnlineDisplayNotStarted();
                case GameEnums.GameStatus.ReadyToStart: return GetGSOnlineDisplayReadyToStart();
                case GameEnums.GameStatus.InProgress: return GetGSOnlineDisplayInProgress(gameClockTimeInPeriod);
                case GameEnums.GameStatus.Ended: return GetGSOnlineDisplayEnded();
                case GameEnums.GameStatus.Official: return GetGSOnlineDisplayOfficial();
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Message twin of GetGSOnlineDisplayInProgress with the same order of checks. Skater
        /// counts are computed only after the period-type check, and the even-strength message
        /// passes the raw counts as arguments. A Message with an empty key stands for "nothing to
        /// show".
        /// </summary>
        private Message GetGSOnlineMessageInProgress(int? gameClockTimeInPeriod)
        {
            if (CurrentPeriod == null || CurrentPeriod.Status != GameEnums.PeriodStatus.InProgress)
            {
                return new Message("");
            }

            var periodno = CurrentPeriod.Number;
            var gclock = gameClockTimeInPeriod ?? CurrentGameTime?.TimeInPeriod;
            var gclockFW = gclock.HasValue ? gclock.Value + 1 : 0;
            int onIceMax = CurrentPeriod.Type == GameEnums.PeriodType.Regular ? Setup.Periods.Regular.SkaterCount : Setup.Periods.OT.SkaterCount;

            if (isTimeOut(gameClockTimeInPeriod, HomeTeam) == true)
            {
                return new Message("@GTR6", HomeTeam.Shortname);
            }

            if (isTimeOut(gameClockTimeInPeriod, GuestTeam) == true)
            {
                return new Message("@GTR6", GuestTeam.Shortname);
            }

            if (HomeTeam.Helper.Goalkeeper.GetGKAt(periodno, gclockFW, null) == null)
            {
                return new Message("@GTR7", HomeTeam.Shortname);
            }

            if (GuestTeam.Helper.Goalkeeper.GetGKAt(periodno, gclockFW, null) == null)
            {
                return new Message("@GTR7", GuestTeam.Shortname);
            }

            var time = gclockFW + Periods.Where(x => x.Number < periodno).Sum(x => x.ActualLength);
            var homeGsAffPen = HomeTeam.Helper.Penalty.countGSAffectingPenalties(time);
            var guestGSAffPen = GuestTeam.Helper.Penalty.countGSAffectingPenalties(time);

            var gsHome = HomeTeam.Helper.Penalty.GameSituation(gclockFW, periodno);

            var periodBasedMsg = GetGSOnlineMessageInProgressByPeriodType(gsHome, homeGsAffPen, guestGSAffPen);
            if (periodBasedMsg != null)
            {
                return periodBasedMsg;
            }

            int homeSkaters = HomeTeam.Helper.Penalty.CountSkaters(gclockFW, periodno);
            int guestSkaters = GuestTeam.Helper.Penalty.CountSkaters(gclockFW, periodno);
            if (gsHome == GameEnums.GameSituation.PP1 || gsHome == GameEnums.GameSituation.PP2)
            {
                return new Message("@GTR8", homeSkaters, guestSkaters, HomeTeam.Shortname);
            }

            if (gsHome == GameEnums.GameSituation.SH1 || gsHome == GameEnums.GameSituation.SH2)
            {
                return new Message("@GTR8", guestSkaters, homeSkaters, GuestTeam.Shortname);
            }

            if ((homeSkaters == 3 && guestSkaters == 3) || (homeSkaters == 4 && guestSkaters == 4))
            {
                if (onIceMax != GameConstants.OnIceMaxSkaterCount)
                {
                    return new Message("");
                }

                return new Message("@GTR9", homeSkaters, guestSkaters);
            }

            return new Message("");
        }

        /// <summary>
        /// Message twin of GetCurrentGameSituationOnlineDisplay; the interruption check again comes
        /// first.
        /// </summary>
        public Message GetCurrentGameSituationOnlineMessage(int? gameClockTimeInPeriod)
        {
            if (IsInterrupted)
            {
                return new Message("@GTR10");
            }

            switch (Status)
            {
                // Not started gives a message only once IsLineUpReady holds for both teams.
                case GameEnums.GameStatus.NotStarted: return IsLineUpReady() ? new Message("@GTR2") : new Message("");
                case GameEnums.GameStatus.ReadyToStart: return new Message("@GTR3");
                case GameEnums.GameStatus.InProgress: return GetGSOnlineMessageInProgress(gameClockTimeInPeriod);
                case GameEnums.GameStatus.Ended: return new Message("@GTR4");
                case GameEnums.GameStatus.Official: return new Message("@GTR5");
                default: return new Message("");
            }
        }
        #endregion

        #region Relations

        public PeriodList Periods { get; private set; }

        public RefereeList Referees { get; private set; }

        public GameOfficialList GameOfficials { get; private set; }

        /// <summary>
        /// Null when the game has no GWS; HasGWS and every GWS use below test for this.
        /// </summary>
        public GWS GWS { get; internal set; }

        public bool HasGWS
        {
            get
            {
                return GWS != null;
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Searches in a fixed order: GWS, game time, home team, guest team, then breaks; the first
        /// match wins, and null means the id is not found anywhere.
        /// </summary>
        public EventBase GetEventById(int eventid)
        {
            if (GWS != null && GWS.EventId == eventid)
            {
                return GWS;
            }

            if (GameTime != null && GameTime.EventId == eventid)
            {
                return GameTime;
            }

            var e = HomeTeam.GetEventById(eventid);
            if (e != null)
            {
                return e;
            }

            e = GuestTeam.GetEventById(eventid);
            if (e != null)
            {
                return e;
            }

            var b = GameBreaks.SingleOrDefault(x => x.EventId == eventid);
            if (b != null)
            {
                return b;
            }

            return null;
        }

        /// <summary>
        /// Unlike GetEventById, the GWS itself is not searched here. Breaks use FirstOrDefault, so
        /// duplicate ids return the first one found instead of throwing.
        /// </summary>
        public EventBase GetEventByIsaEventIdRevision(int isaEventId)
        {
            if (GameTime?.IsaEventId == isaEventId)
            {
                return GameTime;
            }

            var e = HomeTeam.GetEventByIsaEventIdRevision(isaEventId);
            if (e != null)
            {
                return e;
            }

            e = GuestTeam.GetEventByIsaEventIdRevision(isaEventId);
            if (e != null)
            {
                return e;
            }

            var b = GameBreaks.FirstOrDefault(x => x.IsaEventId == isaEventId);
            if (b != null)
            {
                return b;
            }

            return null;
        }

        /// <summary>
        /// Pairs are ordered breaks, GWS shots, home team, then guest team. For GWS shots the
        /// second item is the shot's Sort value, not an EventId.
        /// </summary>
        public List<Tuple<int, int>> GetAllIsaIds()
        {
            var retval = new List<Tuple<int, int>>();
            // Breaks without an IsaEventId are left out.
            retval.AddRange(GameBreaks.Where(x => x.IsaEventId != null).Select(x => new Tuple<int, int>(x.IsaEventId.Value, x.EventId)).ToList());

            if (GWS != null)
            {
                retval.AddRange(GWS.Shots.Where(x => x.IsaEventId != null).Select(x => new Tuple<int, int>(x.IsaEventId.Value, x.Sort)).ToList());
            }

            retval.AddRange(this.HomeTeam.GetAllIsaIds());
            retval.AddRange(this.GuestTeam.GetAllIsaIds());

            return retval;
        }
        #endregion

        #region GameTime

        /// <summary>
        /// Game-time event, set from outside through the internal setter; GetEventById and
        /// GetEventByIsaEventIdRevision match against it.
        /// </summary>
        internal GameTime GameTime { get; set; }

        /// <summary>
        /// Rebuilt on every read from the last display event, as a new GameTime with id 0 whose
        /// in-period time comes from that event's TotalTime. Null while the display list is empty.
        /// It locks on this, the same lock DisplayList takes while constructing.
        /// </summary>
        public GameTime CurrentGameTime
        {
            get
            {
                lock (this)
                {
                    var lastDisplayEvent = DisplayList.LastOrDefault();
                    if (lastDisplayEvent == null)
                    {
                        return null;
                    }

                    return new GameTime(this, 0, lastDisplayEvent.PeriodNumber, Helper.Time.TimeInPeriod(lastDisplayEvent.PeriodNumber, lastDisplayEvent.TotalTime));
                }
            }
        }

        /// <summary>
        /// Empty when no period is in progress or a GWS period exists; null when there are no
        /// display events yet, because of the null-conditional call.
        /// </summary>
        public string CurrentGameTimeDisplay
        {
            get
            {
                if (Helper.Period.HasPeriodInProgress == false || Helper.Period.HasGWSPeriod)
                {
                    return string.Empty;
                }

                var gt = CurrentGameTime;
                return gt?.TimeInPeriod.ToRENTELIOGameTimeFormat(true);
            }
        }
        #endregion

        #region Event
        public int? Spectators { get; internal set; }

        public string Notes { get; internal set; }
        #endregion

        #region PlayerByPositionAtTime

        public BestPlayerBase BestPlayer { get; internal set; }


        #endregion

        #region Properties

        /// <summary>
        /// Uses the earliest-numbered period's Starttime, rebuilt as a DateTime from its Ticks
        /// before formatting. Empty when there are no periods or no start time.
        /// </summary>
        public string StartTimeDisplay
        {
            get
            {
                if (Periods == null || Periods.Count <= 0)
                {
                    return string.Empty;
                }

                var p = Periods.OrderBy(x => x.Number).First();
                if (p.Starttime.HasValue == false)
                {
                    return string.Empty;
                }

                return new DateTime(p.Starttime.Value.Ticks).ToRENTELIOTimeFormat();
            }
        }

        /// <summary>
        /// Shown only once the game is ended; uses the highest-numbered period's Endtime and is
        /// empty if that period has none.
        /// </summary>
        public string EndTimeDisplay
        {
            get
            {
                if (IsEnded == false)
                {
                    return string.Empty;
                }

                if (Periods == null || Periods.Count <= 0)
                {
                    return string.Empty;
                }

                var p = Periods.OrderBy(x => x.Number).Last();
                if (p.Endtime.HasValue == false)
                {
                    return string.Empty;
                }

                return new DateTime(p.Endtime.Value.Ticks).ToRENTELIOTimeFormat();
            }
        }

        public string StatusDisplay
        {
            get
            {
                return Status.ToEnumDescription();
            }
        }
        #endregion

        #region Statistics
        internal void ClearStatistics()
        {
            _gamestat = null;
        }

        /// <summary>
        /// Built on first read and reused until ClearStatistics; callers that change game data must
        /// clear it, or they read stale figures.
        /// </summary>
        public Statistics.Game Statistics
        {
            get
            {
                if (_gamestat == null)
                {
                    _gamestat = new Statistics.Game(this);
                }

                return _gamestat;
            }
        }
        #endregion

        #region DisplayList

        internal void ClearDisplayList()
        {
            _displayeventlist = null;
        }

        /// <summary>
        /// Built from this game on first read and kept until ClearDisplayList; the construction
        /// runs under the lock on this.
        /// </summary>
        public DisplayEventList DisplayList
        {
            get
            {
                if (_displayeventlist == null)
                {
                    lock (this)
                    {
                        _displayeventlist = DisplayEventList.Construct(this);
                    }
                }

                return _displayeventlist;
            }
        }

        /// <summary>
        /// Every read returns a new list sorted by MainSort descending, then SecondarySort
        /// ascending. With no display list it returns an empty list.
        /// </summary>
        public DisplayEventList DisplayListDescending
        {
            get
            {
                if (DisplayList != null)
                {
                    return new DisplayEventList(DisplayList.OrderByDescending(x => x.MainSort).ThenBy(x => x.SecondarySort));
                }

                return new DisplayEventList(new List<DisplayEventBase>().OrderByDescending(x => x.MainSort).ThenBy(x => x.SecondarySort));
            }
        }

        #endregion

        #region Helper
        /// <summary>
        /// Created in the constructor with this game and never replaced; the period, event, time
        /// and team lookups above go through it.
        /// </summary>
        public Helper Helper { get; private set; }
        #endregion

        #region BusinessLogic
        /// <summary>
        /// Rebuilds the GWS goalkeeper entry from scratch each call. It first removes any
        /// GWS-period goalkeeper info from both teams, so repeated calls never stack entries. It
        /// adds one entry only when the GWS is decided, a losing goalkeeper exists and the single
        /// GWS period has ended; in every other case none remains.
        /// </summary>
        internal void CreateOrDeleteGWSShot()
        {
            //First Clear Statistics by deleting GK Statistics for GWS-Period
            HomeTeam.GoalkeeperInfo.RemoveWhere(x => x.Period.Type == GameEnums.PeriodType.GWS);
            GuestTeam.GoalkeeperInfo.RemoveWhere(x => x.Period.Type == GameEnums.PeriodType.GWS);

            //then recalculate 
            if (HasGWS && GWS.IsDecided)
            {
                var loser = GWS.GetLoosingGKOrNull();
                // SingleOrDefault: more than one GWS period makes this throw.
                var gwsPeriod = Periods.SingleOrDefault(x => x.Type == GameEnums.PeriodType.GWS);
                if (loser == null || gwsPeriod == null || gwsPeriod.Status != GameEnums.PeriodStatus.Ended)
                {
                    return;
                }

                // The losing goalkeeper is charged exactly one shot-on-goal-against in the GWS
                // period.
                loser.Team.GoalkeeperInfo.Add(new GoalkeeperInfo() { Player = loser, SoGA = 1, Period = gwsPeriod });
            }
        }
        #endregion

        public void DeleteGameBreak(int eventid)
        {
            // Removes every break with this EventId; an unknown id changes nothing.
            GameBreaks.RemoveWhere(x => x.EventId == eventid);
        }

        public List<GameBreakEvent> GetAllBreakEvent()
        {
            // Returns a new list ordered from the latest TotalTime to the earliest.
            return this.GameBreaks.OrderByDescending(x => x.TotalTime).ToList();
        }
        #region Constructors and Initializers
        /// <summary>
        /// Starts NotStarted with empty period, break, referee and official collections. HomeTeam,
        /// GuestTeam, GWS and GameTime are not set here, and the situation and event methods
        /// dereference both teams, so they must be assigned before those are used.
        /// </summary>
        internal Game(int id)
        {
            Setup = new GameSetup();
            GamePreview = new GamePreview.GamePreview();

            Id = id;
            Status = GameEnums.GameStatus.NotStarted;

            Periods = new PeriodList();
            GameBreaks = new HashSet<GameBreakEvent>();
            Referees = new RefereeList();
            GameOfficials = new GameOfficialList();

            Helper = new Helper(this);
        }
        #endregion

        #region Display Helpers
        /// <summary>
        /// Adds GWS events first, then break events, then start and end markers for every non-GWS
        /// period. Team events are not added here. The markers rely on PeriodStatus order:
        /// InProgress or later adds a start, and Ended or later also adds an end.
        /// </summary>
        public void CreateDisplayEvents(DisplayEventList eventlist)
        {
            if (HasGWS)
            {
                GWS.CreateDisplayEvents(eventlist);
            }

            //GameBreaks
            foreach (var gameBreak in GameBreaks)
            {
                gameBreak.CreateDisplayEvents(eventlist);
            }

            //Period
            foreach (var period in Periods.Where(x => x.Type != GameEnums.PeriodType.GWS))
            {
                if (period.Status >= GameEnums.PeriodStatus.InProgress)
                {
                    eventlist.Add(new DisplayEventPeriodStart(period));
                }

                if (period.Status >= GameEnums.PeriodStatus.Ended)
                {
                    eventlist.Add(new DisplayEventPeriodEnd(period));
                }
            }
        }
        #endregion

        #region Store
        /// <summary>
        /// Collects home team, guest team, then break store entries; the GWS is not part of this
        /// list.
        /// </summary>
        public List<StoreBase> GetStoreEvents()
        {
            var list = new List<StoreBase>();

            list.AddRange(this.HomeTeam.GetStoreEvents());
            list.AddRange(this.GuestTeam.GetStoreEvents());

            if (this.GameBreaks != null && this.GameBreaks.Any())
            {
                list.AddRange(this.GameBreaks.SelectMany(x => x.GetStoreList()).ToList());
            }

            return list;
        }
        #endregion
    }
}
