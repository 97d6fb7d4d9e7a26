/*
 * Maps the server's search contracts to client types, maps the client's search and update
 * parameters back to server contracts, compares two searches, and turns the display events of the
 * game, shot, face-off and time-on-ice files into event list rows. Every mapping is an extension
 * overload named Translate, picked by the static type of its argument. The game, face-off and
 * time-on-ice rows format their game time from TimeInPeriod. The shot row uses the text the shot
 * event has already prepared. Only shot rows get an ActionType and an ErrorInfo. Game and
 * time-on-ice rows are always marked valid.
 */
using RENTELIO.Base.Extensions;
using RENTELIO.Types.Enums;
using ServerCommon = RENTELIO.Selderex.Server.Types.ClientService.Common;
using ServerAdminTool = RENTELIO.Selderex.Server.Types.ClientService.AdminTool;
using GameDisplayEvent = RENTELIO.Statistics.SingleGame.Game.Display.DisplayEventBase;
using ShotDisplayEvent = RENTELIO.Statistics.SingleGame.Shots.Display.DisplayEvent;
using FaceOffDisplayEvent = RENTELIO.Statistics.SingleGame.FaceOff.Display.DisplayEventBase;
using ToIDisplayEvent = RENTELIO.Statistics.SingleGame.ToI.Display.DisplayEventBase;

namespace RENTELIO.Selderex.Client.AdminTool.Types
{
    /// <summary>
    /// Translations between the admin tool's types and the server's contracts, and from the
    /// display events of the game files to event list rows.
    /// </summary>
    public static class TypeExtensions
    {
        #region From server

        /// <summary>
        /// Each member is read directly, so a null argument throws NullReferenceException. The same
        /// holds for every Translate overload here.
        /// </summary>
        public static Season Translate(this ServerCommon.Season s)
        {
            return new Season { Id = s.Id, Name = s.Name, Current = s.Current };
        }

        public static District Translate(this ServerCommon.District d)
        {
            return new District { Id = d.Id, Name = d.Name };
        }

        public static Tournament Translate(this ServerCommon.Tournament t)
        {
            return new Tournament { Id = t.Id, Name = t.Name, DistrictId = t.DistrictId, DistrictName = t.DistrictName };
        }

        public static Group Translate(this ServerCommon.Group g)
        {
            return new Group { Id = g.Id, Name = g.Name, GroupNumber = g.GroupNumber, TournamentId = g.TournamentId };
        }

        #endregion

        #region To server

        /// <summary>
        /// The filters are renamed on the way out: GroupNo becomes GroupNumber, GameNo becomes
        /// GameNumber, and WithGamefiles becomes OnlyWithGameFiles. Null filters stay null.
        /// </summary>
        public static ServerCommon.GameSearchCriteria Translate(this GameSearchCriteria sc)
        {
            return new ServerCommon.GameSearchCriteria
            {
                SeasonId = sc.SeasonId,
                DistrictId = sc.DistrictId,
                TournamentId = sc.TournamentId,
                GroupNumber = sc.GroupNo,
                GameNumber = sc.GameNo,
                GameDateFrom = sc.From,
                GameDateTo = sc.To,
                OnlyWithGameFiles = sc.WithGamefiles
            };
        }

        /// <summary>
        /// A flag-for-flag copy. The id lists are assigned from the client object as they are.
        /// </summary>
        public static ServerAdminTool.UpdateGroupsParameters Translate(this GroupUpdateParameter p)
        {
            return new ServerAdminTool.UpdateGroupsParameters
            {
                GroupIds = p.GroupIds,
                GameIds = p.GameIds,
                RecalculateGroupStandings = p.RecalculateGroupStandings,
                UpdateOfficialStatistics = p.UpdateOfficialStatistics,
                UpdateTeamRosters = p.UpdateTeamRosters,
                RecreateTodaysGames = p.RecreateTodaysGames,
                RecreateGamePreviews = p.RecreateGamePreviews
            };
        }

        /// <summary>
        /// Maps the game ids and the two job flags one to one.
        /// </summary>
        public static ServerAdminTool.PostWorkerParamters Translate(this PostWorkerParamters p)
        {
            return new ServerAdminTool.PostWorkerParamters
            {
                GameIds = p.GameIds,
                SendToCreateStreaks = p.SendToCreateStreaks,
                SendToUpdateStats = p.SendToUpdateStats
            };
        }

        #endregion

        /// <summary>
        /// True when both searches ask for the same games.
        /// </summary>
        public static bool AreEqual(this GameSearchCriteria sc, GameSearchCriteria other)
        {
            // A null other is never equal. A null sc throws on its first member read.
            if (other == null)
                return false;
            // Nullable filters compare equal when both are null, so a null DistrictId against
            // another null passes, while null against 3 fails. From and To compare to the tick, so
            // the same day at different times counts as a different search.
            return sc.SeasonId == other.SeasonId
                && sc.DistrictId == other.DistrictId
                && sc.TournamentId == other.TournamentId
                && sc.GroupNo == other.GroupNo
                && sc.GameNo == other.GameNo
                && sc.From == other.From
                && sc.To == other.To
                && sc.WithGamefiles == other.WithGamefiles;
        }

        /// <summary>
        /// An unpublished entry for the report.
        /// </summary>
        public static PublishInfo ToInfo(this ReportEnums.Game type)
        {
            // PublishedAt and LatestPeriodEndTime are left null.
            return new PublishInfo { Type = type };
        }

        #region Display events

        /// <summary>
        /// The game file row keeps ActionType and ErrorInfo null and is always marked valid.
        /// </summary>
        public static ActionDisplay Translate(this GameDisplayEvent x)
        {
            return new ActionDisplay
            {
                Id = x.EventId,
                PeriodNo = x.PeriodNumber,
                TimeInPeriod = x.TimeInPeriod,
                GameTime = x.TimeInPeriod.ToRENTELIOGameTimeFormat(true),
                Team = x.TeamNameLong,
                Event = x.EventName,
                IsValid = true
            };
        }

        /// <summary>
        /// Here the game time and event text come from the shot event's own display fields, not
        /// from TimeInPeriod. The row also carries the event's validity and error text.
        /// </summary>
        public static ActionDisplay Translate(this ShotDisplayEvent x)
        {
            return new ActionDisplay
            {
                Id = x.EventId,
                PeriodNo = x.PeriodNumber,
                TimeInPeriod = x.TimeInPeriod,
                GameTime = x.GameTimeDisplay,
                Team = x.TeamNameLong,
                Event = x.EventDisplay,
                ActionType = x.ActionType,
                IsValid = x.IsValid,
                ErrorInfo = x.ErrorInfo
            };
        }

        /// <summary>
        /// The face-off row takes its validity from the event. A face-off without a team gets a
        /// null Team.
        /// </summary>
        public static ActionDisplay Translate(this FaceOffDisplayEvent x)
        {
            return new ActionDisplay
            {
                Id = x.EventId,
                PeriodNo = x.PeriodNumber,
                TimeInPeriod = x.TimeInPeriod,
                GameTime = x.TimeInPeriod.ToRENTELIOGameTimeFormat(true),
                Team = x.Team?.Name,
                Event = x.EventName,
                IsValid = x.IsValid
            };
        }

        /// <summary>
        /// The row's event text is EventType.ToString(), and the row is always marked valid.
        /// </summary>
        public static ActionDisplay Translate(this ToIDisplayEvent x)
        {
            return new ActionDisplay
            {
                Id = x.EventId,
                PeriodNo = x.PeriodNumber,
                TimeInPeriod = x.TimeInPeriod,
                GameTime = x.TimeInPeriod.ToRENTELIOGameTimeFormat(true),
                Team = x.Team?.Name,
                Event = x.EventType.ToString(),
                IsValid = true
            };
        }

        #endregion
    }
}
