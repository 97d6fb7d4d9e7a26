/*
 * Builds one game's statistics view from a set of game files keyed by file type, given either as
 * raw bytes parsed by each file type's Create or as already built GameFileBase objects, all kept
 * in one shared GameFileCollection. Both constructors load the files in ascending type id order,
 * create the home and guest team statistics with this instance and the same collection, and then
 * require a game file to be present. Most properties read through to the game file, while the
 * optional shots, face-off, time-on-ice and light files are null-checked. Update swaps one file
 * and the game clock later.
 */
namespace RENTELIO.Statistics.SingleGame.Statistics
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using RENTELIO.Base.Enums;
    using RENTELIO.Base.Extensions;
    using RENTELIO.Base.Types;
    using RENTELIO.Statistics.SingleGame.Common;
    using RENTELIO.Statistics.SingleGame.Common.Domain;
    using RENTELIO.Statistics.SingleGame.Game.Domain;
    using RENTELIO.Statistics.SingleGame.Game.Domain.Events;
    using RENTELIO.Statistics.SingleGame.Statistics.StatisticsSummary;
    using RENTELIO.Types.Enums;
    using RENTELIO.Types.Infrastructure.Messages;
    using Type = RENTELIO.Base.Enums.ClientEnums.Type;

    internal class GameStatistics : IGameStatistics
    {
        /// <summary>
        /// Single collection holding every loaded file and the game clock; the same instance is
        /// handed to both team statistics objects, so they and this class read from one store.
        /// </summary>
        private GameFileCollection _Files;

        /// <summary>
        /// Entries whose byte array is null are skipped, so the matching slot stays null. Sorting
        /// by ToId makes the load order the same whatever the dictionary's own order is. A missing
        /// or null Game entry ends in a MessageException.
        /// </summary>
        public GameStatistics(IDictionary<Type, Byte[]> gamefiles)
        {
            _Files = new GameFileCollection();

            //First set gamefiles, then set ishomestat
            foreach (var x in gamefiles.OrderBy(x => x.Key.ToId()))
                this.setGameFile(x.Key, x.Value);

            this.HomeStat = new TeamStatisticsHome(this, _Files);
            this.GuestStat = new TeamStatisticsGuest(this, _Files);

            // The check runs only after both team statistics objects are constructed, so those
            // constructors see the collection even when Game is still null and the exception
            // follows.
            if (_Files.Game == null)
                throw new MessageException("Game Client can't be null. Can't create IGameStatistics");
        }


        /// <summary>
        /// Unlike the byte overload, a null value is not skipped here; it is cast with as and
        /// stored. So a null or wrongly typed object under Type.Game leaves Game null and triggers
        /// the exception below.
        /// </summary>
        public GameStatistics(IDictionary<Type, GameFileBase> gameFiles)
        {
            _Files = new GameFileCollection();

            //First set gamefiles, then set ishomestat
            foreach (var x in gameFiles.OrderBy(x => x.Key.ToId()))
                this.setGameFile(x.Key, x.Value);

            this.HomeStat = new TeamStatisticsHome(this, _Files);
            this.GuestStat = new TeamStatisticsGuest(this, _Files);

            if (_Files.Game == null)
                throw new MessageException("Game Client can't be null. Can't create IGameStatistics");
        }



        /// <summary>
        /// Passed straight through from the file collection, so it reflects whichever files are
        /// currently loaded.
        /// </summary>
        public IDictionary<Type, int> LastStatisticsAfffectingId => _Files.LastStatisticsAfffectingId;


        /// <summary>
        /// A null array returns early and keeps any file already in that slot, which lets Update be
        /// called with no new data. A type without a case throws, naming the type by its enum
        /// description.
        /// </summary>
        private void setGameFile(Type type, Byte[] filedata)
        {
            if (filedata == null)
                return;

            switch (type)
            {
                case Type.Game:
                    _Files.Game = SingleGame.Game.GameFile.Create(filedata);
                    break;
                case Type.ShotsHome:
                    _Files.ShotsHome = Shots.ShotFile.Create(filedata);
                    break;
                case Type.ShotsGuest:
                    _Files.ShotsGuest = Shots.ShotFile.Create(filedata);
                    break;
                case Type.FaceOff:
                    _Files.FaceOff = FaceOff.FaceOffFile.Create(filedata);
                    break;
                case Type.ToIHome:
                    _Files.ToIHome = ToI.ToIFile.Create(filedata);
                    break;
                case Type.ToIGuest:
                    _Files.ToIGuest = ToI.ToIFile.Create(filedata);
                    break;
                case Type.ShotsHomeLight:
                    _Files.ShotLightHome = ShotsLight.ShotLightFile.Create(filedata);
                    break;
                case Type.ShotsGuestLight:
                    _Files.ShotLightGuest = ShotsLight.ShotLightFile.Create(filedata);
                    break;
                case Type.FaceOffLight:
                    _Files.FOLight = FOLight.FOLightFile.Create(filedata);
                    break;
                default:
                    throw new MessageException("Client Type '{0}' not implemented in IGameStatistics.", type.ToEnumDescription());
            }

            // Runs after every load, not only face-off loads. Whenever a face-off file is present,
            // its game statistics are cleared again each time any file is set.
            if (_Files.FaceOff != null)
                _Files.FaceOff.Game.ClearStatistics();
        }

        /// <summary>
        /// The as cast turns a null or mismatched object into null and stores it, so this overload
        /// can empty a slot that the byte overload would have kept.
        /// </summary>
        private void setGameFile(Type type, GameFileBase gf)
        {
            switch (type)
            {
                case Type.Game:
                    _Files.Game = gf as SingleGame.Game.GameFile;
                    break;
                case Type.ShotsHome:
                    _Files.ShotsHome = gf as Shots.ShotFile;
                    break;
                case Type.ShotsGuest:
                    _Files.ShotsGuest = gf as Shots.ShotFile;
                    break;
                case Type.FaceOff:
                    _Files.FaceOff = gf as FaceOff.FaceOffFile;
                    break;
                case Type.ToIHome:
                    _Files.ToIHome = gf as ToI.ToIFile;
                    break;
                case Type.ToIGuest:
                    _Files.ToIGuest = gf as ToI.ToIFile;
                    break;
                case Type.ShotsHomeLight:
                    _Files.ShotLightHome = gf as ShotsLight.ShotLightFile;
                    break;
                case Type.ShotsGuestLight:
                    _Files.ShotLightGuest = gf as ShotsLight.ShotLightFile;
                    break;
                case Type.FaceOffLight:
                    _Files.FOLight = gf as FOLight.FOLightFile;
                    break;
                default:
                    throw new MessageException("Client Type '{0}' not implemented in IGameStatistics.", type.ToEnumDescription());
            }

            if (_Files.FaceOff != null)
                _Files.FaceOff.Game.ClearStatistics();
        }

        
        /// <summary>
        /// A null message keeps the last clock, so callers can pass null when no clock update
        /// arrived.
        /// </summary>
        private void setGameClock(GameClockMessage gameclock)
        {
            if (gameclock == null)
                return;

            _Files.GameClock = gameclock;
        }



        /// <summary>
        /// A new summary object is built on every read from the current home team, and likewise for
        /// the guest team below.
        /// </summary>
        public ITeamStatisticsSummaryHome HomeSummaryStat => new TeamStatisticsSummaryHome(_Files.Game.Game.HomeTeam);

        public ITeamStatisticsSummaryGuest GuestSummaryStat => new TeamStatisticsSummaryGuest(_Files.Game.Game.GuestTeam);


        public ITeamStatisticsHome HomeStat { get; private set; }

        public ITeamStatisticsGuest GuestStat { get; private set; }


        public Int32 GameId => _Files.Game.Game.Id;

        public Int32 GameNumber => _Files.Game.Game.Information.GameNumber;

        public DateTime GameDateTime => _Files.Game.Game.Information.GameDateTime;

        /// <summary>
        /// True when no publish time is set or when that time has been reached, compared against
        /// local DateTime.Now.
        /// </summary>
        public Boolean PublishReferees => _Files.Game.Game.Information.RefereePublishTime == null || _Files.Game.Game.Information.RefereePublishTime <= DateTime.Now;

        public Group Group => _Files.Game.Game.Information.Group;

        public Venue Venue => _Files.Game.Game.Information.Venue;

        public Int32? Spectators => _Files.Game.Game.Spectators;

        public String GameInformationDisplay => $"{_Files.Game.Game.HomeTeam.Name} - {_Files.Game.Game.GuestTeam.Name}, {_Files.Game.Game.Information.Group.DisplayName}";

        
        public GameBreakEvent Postponed => _Files.Game.Game.Helper.Event.GetLastPostponedBreak();
        
        public GameBreakEvent Interrupted => _Files.Game.Game.Helper.Event.GetLastInterruptedEvent();

        /// <summary>
        /// True when the last interruption has no resume time, or when its resume time is still now
        /// or later. Example: resume at 20:00 gives true at 19:30 and false at 20:01.
        /// </summary>
        public Boolean IsInterrupted
        {
            get
            {
                if (this.Interrupted != null)
                {
                    if (this.Interrupted.ResumeAt.HasValue)
                        return this.Interrupted.ResumeAt.Value >= DateTime.Now;
                    return true;
                }
                return false;
            }
        }

        public RefereeList Referees => _Files.Game.Game.Referees;

        public GameOfficialList GameOfficials => _Files.Game.Game.GameOfficials;

        /// <summary>
        /// Merges the clock message with the game file's time. If both exist in the same period,
        /// the larger value wins: clock 600 and file 590 give 600. If the periods differ, the
        /// file's time is used. Otherwise whichever one exists is returned, or null when neither
        /// does.
        /// </summary>
        public Int32? CurrentTimeInPeriod
        {
            get
            {
                if (_Files.GameClockExists && _Files.Game.Game.CurrentGameTime != null)
                {
                    if (_Files.GameClock.PeriodNo == _Files.Game.Game.CurrentGameTime.PeriodNumber)
                        return Math.Max(_Files.GameClock.TimeInPeriod, _Files.Game.Game.CurrentGameTime.TimeInPeriod);
                    return _Files.Game.Game.CurrentGameTime.TimeInPeriod;
                }
                if(_Files.GameClockExists)
                    return _Files.GameClock.TimeInPeriod;
                if (_Files.Game.Game.CurrentGameTime != null)
                    return _Files.Game.Game.CurrentGameTime.TimeInPeriod;
                return null;
            }
        }

        public String CurrentTimeInPeriodDisplay => this.CurrentTimeInPeriod.ToRENTELIOGameTimeFormat(true);

        public PeriodList Periods => _Files.Game.Game.Periods;

        /// <summary>
        /// Picks the period with the highest Number, or null for an empty list. IsIntermission
        /// instead takes the last period by list order.
        /// </summary>
        public Period CurrentPeriod => this.Periods.OrderByDescending(x => x.Number).FirstOrDefault();

        public Int32? CurrentPeriodNumber => this.CurrentPeriod?.Number;

        public String CurrentPeriodDisplay => this.CurrentPeriod?.ShortName;

        /// <summary>
        /// Relies on the status enum ordering, so every status from ReadyToStart onward counts.
        /// </summary>
        public Boolean HasStartingPlayers => _Files.Game.Game.Status >= GameEnums.GameStatus.ReadyToStart;

        public Boolean IsStarted => _Files.Game.Game.IsStarted;

        public Boolean IsEnded => _Files.Game.Game.IsEnded;

        public Boolean IsOfficial => _Files.Game.Game.IsOfficial;

        /// <summary>
        /// False when there are no periods. Otherwise true once the last listed period has ended or
        /// is marked as intermission.
        /// </summary>
        public Boolean IsIntermission
        {
            get
            {
                var lastPeriod = this.Periods.LastOrDefault();
                if (lastPeriod == null)
                    return false;

                return lastPeriod.IsEnded || lastPeriod.Status == GameEnums.PeriodStatus.Intermission;
            }
        }

        public GameEnums.ResultStatus ResultStatus => _Files.Game.Game.ResultStatus;

        public String FullOnlineResultDisplay => _Files.Game.Game.Statistics.FullOnlineResultDisplay;

        public String ResultDisplay => _Files.Game.Game.Statistics.ResultDisplay;

        public String PeriodResultDisplay => _Files.Game.Game.Statistics.PeriodResultDisplay;

        public String GameStatusOnlineDisplay => _Files.Game.Game.GameStatusOnlineDisplay;

        public Types.Infrastructure.Messages.Message GameStatusOnlineMessage => _Files.Game.Game.GameStatusOnlineMessage;

        /// <summary>
        /// Uses the merged clock time from CurrentTimeInPeriod rather than the game file's own
        /// time, and so does the message below.
        /// </summary>
        public String CurrentGameSituationOnlineDisplay => _Files.Game.Game.GetCurrentGameSituationOnlineDisplay(this.CurrentTimeInPeriod);

        public Types.Infrastructure.Messages.Message CurrentGameSituationOnlineMessage => _Files.Game.Game.GetCurrentGameSituationOnlineMessage(this.CurrentTimeInPeriod);

        /// <summary>
        /// Games from A4 never report this, whatever their setup says; the same A4 check gates the
        /// next three flags.
        /// </summary>
        public Boolean HasPlusMinus => !_Files.Game.IsFromA4 && _Files.Game.Game.Setup.GoalParticipation.IsMandatory;

        public Boolean HasFO => !_Files.Game.IsFromA4 && _Files.Game.Game.Setup.IntermissionStatistics.IsMandatory;

        public Boolean HasGKSIP => !_Files.Game.IsFromA4;

        public Boolean HasCompletePenaltyTime => !_Files.Game.IsFromA4;

        /// <summary>
        /// Categories are tested in order and the first match decides, with one exception: a TOI
        /// report that neither side published falls through to the media check instead of returning
        /// false. For shots and TOI reports, publication by either side is enough.
        /// </summary>
        public Boolean IsReportPublished(ReportEnums.Game type)
        {
            if (ReportEnums.IsGameReport(type))
                return _Files.Game.Game.IsReportPublished(type.ToId());
            if (ReportEnums.IsFOReport(type))
                return _Files.FaceOff != null && _Files.FaceOff.Game.IsReportPublished(type.ToId());
            if (ReportEnums.IsShotsReport(type))
                return (_Files.ShotsHome != null && _Files.ShotsHome.Game.IsReportPublished(type.ToId()))
                    || (_Files.ShotsGuest != null && _Files.ShotsGuest.Game.IsReportPublished(type.ToId()));
            if (ReportEnums.IsTOIReport(type)
                && ((_Files.ToIHome != null && _Files.ToIHome.Game.IsReportPublished(type.ToId()))
                    || (_Files.ToIGuest != null && _Files.ToIGuest.Game.IsReportPublished(type.ToId()))))
                return true;
            if (ReportEnums.IsMediaReport(type))
                return _Files.Game.Game.IsReportPublished(type.ToId());
            return false;
        }
        
        /// <summary>
        /// Missing files count as DateTime.MinValue, and for shots and TOI reports the later of the
        /// two sides is returned. Example: home published at 10:00 and no guest file gives
        /// max(10:00, MinValue) = 10:00. Types matching no category return MinValue.
        /// </summary>
        public DateTime ReportPublishedAt(ReportEnums.Game type)
        {
            if (ReportEnums.IsGameReport(type))
                return _Files.Game.Game.ReportPublishedAt(type.ToId());
            if (ReportEnums.IsFOReport(type))
                return _Files.FaceOff != null ? _Files.FaceOff.Game.ReportPublishedAt(type.ToId()) : DateTime.MinValue;
            if (ReportEnums.IsShotsReport(type))
            {
                var dt1 = _Files.ShotsHome != null ? _Files.ShotsHome.Game.ReportPublishedAt(type.ToId()) : DateTime.MinValue;
                var dt2 = _Files.ShotsGuest != null ? _Files.ShotsGuest.Game.ReportPublishedAt(type.ToId()) : DateTime.MinValue;
                return dt1 > dt2 ? dt1 : dt2;
            }
            if (ReportEnums.IsTOIReport(type))
            {
                var dt1 = _Files.ToIHome != null ? _Files.ToIHome.Game.ReportPublishedAt(type.ToId()) : DateTime.MinValue;
                var dt2 = _Files.ToIGuest != null ? _Files.ToIGuest.Game.ReportPublishedAt(type.ToId()) : DateTime.MinValue;
                return dt1 > dt2 ? dt1 : dt2;
            }
            if (ReportEnums.IsMediaReport(type))
                return _Files.Game.Game.ReportPublishedAt(type.ToId());
            return DateTime.MinValue;
        }


        /// <summary>
        /// Driven by the time-on-ice setup flag, not by whether time-on-ice files are loaded.
        /// </summary>
        public Boolean ShowMediaReports => _Files.Game.Game.Setup.TimeOnIce.Allow;

        public Boolean IsFromA4 => _Files.Game.IsFromA4;

        public Boolean HasGWS => _Files.Game.Game.HasGWS;

        public GWS GWS => _Files.Game.Game.GWS;

        public SingleGame.Game.Display.DisplayEventList GameEvents => _Files.Game.Game.DisplayListDescending;

        /// <summary>
        /// Null when no face-off file is loaded.
        /// </summary>
        public FaceOff.Display.DisplayEventList FaceOffEvents => _Files.FaceOff?.Game.DisplayListDescending;


        /// <summary>
        /// Guest events are appended after the home list, so the result is home events in
        /// descending order followed by guest events in descending order, not one merged timeline.
        /// If only one side exists, its list is returned as is; if neither exists, the result is
        /// null.
        /// </summary>
        public Shots.Display.DisplayEventList ShotEvents
        {
            get
            {
                var dl = _Files.ShotsHome?.Game.DisplayListDescending;
                var dg = _Files.ShotsGuest?.Game.DisplayListDescending;
                if (dl != null)
                {
                    if (dg != null)
                        dl.AddRange(dg);
                    return dl;
                }
                return dg;
            }
        }

        public BestPlayerBase BestPlayer => _Files.Game.Game.BestPlayer;

        public SingleGame.Game.Domain.GamePreview.GamePreview GamePreview => _Files.Game.Game.GamePreview;


        /// <summary>
        /// The light shot files also count, so this can be true with no full shot file loaded; the
        /// face-off check below treats FOLight the same way.
        /// </summary>
        public Boolean HasLiveSOG => _Files.ShotsHome != null || _Files.ShotsGuest != null || _Files.ShotLightHome != null || _Files.ShotLightGuest != null;

        public Boolean HasLiveFO => _Files.FaceOff != null || _Files.FOLight != null;

        public Boolean HasPossession => _Files.FaceOff != null && _Files.FaceOff.Game.Setup.Possession.Use;

        public Boolean HasZoneEntries => _Files.FaceOff != null && _Files.FaceOff.Game.Setup.HasZoneEntryTypes;

        public Boolean HasLiveTimeOnIceHome => _Files.ToIHome != null;

        public Boolean HasLiveTimeOnIceGust => _Files.ToIGuest != null;


        public SingleGame.Game.GameFile GameFileGame => _Files.Game;


        /// <summary>
        /// Sets the file first and the clock second; null data or a null clock leaves the current
        /// one in place. HomeStat and GuestStat are not recreated, and they keep using the shared
        /// collection.
        /// </summary>
        public void Update(Type type, Byte[] filedata, GameClockMessage gameclock)
        {
            this.setGameFile(type, filedata);
            this.setGameClock(gameclock);
        }
    }
}
