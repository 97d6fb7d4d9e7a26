/*
 * Declares the read-only view of one game's statistics: identity and schedule, officials, the
 * period list, event lists for game, shots and face-offs, status and result displays, and home and
 * guest team statistics. Almost every member is a getter. Update is the only void method and takes
 * a client type, raw file bytes and a game clock message. LastStatisticsAfffectingId is keyed by
 * that same client type.
 */
using System;
using System.Collections.Generic;

namespace RENTELIO.Statistics
{
    public interface IGameStatistics
    {
        int GameId { get; }
        int GameNumber { get; }
        DateTime GameDateTime { get; }
        bool PublishReferees { get; }

        /// <summary>
        /// Postponed and Interrupted share the GameBreakEvent type, and IsInterrupted is exposed as
        /// a separate bool.
        /// </summary>
        RENTELIO.Statistics.SingleGame.Game.Domain.Events.GameBreakEvent Postponed { get; }
        RENTELIO.Statistics.SingleGame.Game.Domain.Events.GameBreakEvent Interrupted { get; }
        bool IsInterrupted { get; }

        RENTELIO.Statistics.SingleGame.Common.Domain.Group Group { get; }
        RENTELIO.Statistics.SingleGame.Common.Domain.Venue Venue { get; }
        RENTELIO.Statistics.SingleGame.Game.Domain.GameOfficialList GameOfficials { get; }
        RENTELIO.Statistics.SingleGame.Game.Domain.RefereeList Referees { get; }
        RENTELIO.Statistics.SingleGame.Game.Domain.PeriodList Periods { get; }
        /// <summary>
        /// Spectators is nullable, so callers must handle a missing count as well as zero.
        /// </summary>
        int? Spectators { get; }
        string GameInformationDisplay { get; }

        bool IsFromA4 { get; }
        bool HasGWS { get; }
        /// <summary>
        /// CurrentPeriodNumber and CurrentTimeInPeriod are nullable ints, and each has a string
        /// Display twin.
        /// </summary>
        int? CurrentPeriodNumber { get; }
        string CurrentPeriodDisplay { get; }
        RENTELIO.Statistics.SingleGame.Game.Domain.Events.GWS GWS { get; }

        /// <summary>
        /// The three event lists share the type name DisplayEventList but come from the Game, Shots
        /// and FaceOff display namespaces.
        /// </summary>
        RENTELIO.Statistics.SingleGame.Game.Display.DisplayEventList GameEvents { get; }
        RENTELIO.Statistics.SingleGame.Shots.Display.DisplayEventList ShotEvents { get; }
        RENTELIO.Statistics.SingleGame.FaceOff.Display.DisplayEventList FaceOffEvents { get; }

        RENTELIO.Statistics.SingleGame.Game.Domain.BestPlayerBase BestPlayer { get; }
        RENTELIO.Statistics.SingleGame.Game.Domain.GamePreview.GamePreview GamePreview { get; }

        /// <summary>
        /// IsReportPublished and ReportPublishedAt both take the same ReportEnums.Game key.
        /// </summary>
        bool IsReportPublished(RENTELIO.Types.Enums.ReportEnums.Game type);
        bool ShowMediaReports { get; }
        bool IsIntermission { get; }
        bool HasLiveSOG { get; }
        DateTime ReportPublishedAt(RENTELIO.Types.Enums.ReportEnums.Game type);
        int? CurrentTimeInPeriod { get; }
        string CurrentTimeInPeriodDisplay { get; }

        bool HasLiveFO { get; }
        bool HasPossession { get; }
        bool HasZoneEntries { get; }
        bool HasPlusMinus { get; }
        bool HasGKSIP { get; }
        bool HasCompletePenaltyTime { get; }
        bool HasStartingPlayers { get; }

        bool IsStarted { get; }
        bool IsEnded { get; }
        bool IsOfficial { get; }
        RENTELIO.Base.Enums.GameEnums.ResultStatus ResultStatus { get; }

        string GameStatusOnlineDisplay { get; }
        RENTELIO.Types.Infrastructure.Messages.Message GameStatusOnlineMessage { get; }
        string CurrentGameSituationOnlineDisplay { get; }
        RENTELIO.Types.Infrastructure.Messages.Message CurrentGameSituationOnlineMessage { get; }
        string FullOnlineResultDisplay { get; }
        string ResultDisplay { get; }
        string PeriodResultDisplay { get; }

        bool HasLiveTimeOnIceHome { get; }
        bool HasLiveTimeOnIceGust { get; }

        /// <summary>
        /// Home and guest statistics each have their own interface type, with a summary form and a
        /// full form.
        /// </summary>
        RENTELIO.Statistics.SingleGame.Statistics.StatisticsSummary.ITeamStatisticsSummaryHome HomeSummaryStat { get; }
        RENTELIO.Statistics.SingleGame.Statistics.StatisticsSummary.ITeamStatisticsSummaryGuest GuestSummaryStat { get; }
        ITeamStatisticsHome HomeStat { get; }
        ITeamStatisticsGuest GuestStat { get; }

        bool HasFO { get; }
        RENTELIO.Statistics.SingleGame.Game.GameFile GameFileGame { get; }
        IDictionary<RENTELIO.Base.Enums.ClientEnums.Type, int> LastStatisticsAfffectingId { get; }

        void Update(RENTELIO.Base.Enums.ClientEnums.Type type, byte[] filedata, RENTELIO.Base.Types.GameClockMessage gameclock);
    }
}
