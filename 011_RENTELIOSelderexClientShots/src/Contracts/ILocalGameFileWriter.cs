using RENTELIO.Base.Enums;

namespace RENTELIO.Selderex.Client.Shots.Contracts
{
    using System;
    using System.Collections.Generic;
    using RENTELIO.Selderex.Client.Common.CommonTypes;
    using RENTELIO.Selderex.Client.Shots.Types;
    using RENTELIO.Types.Enums;

    /// <summary>
    /// Each write records an event, and a delete is its own event rather than a removal of the
    /// earlier one.
    /// </summary>
    internal interface ILocalGameFileWriter
    {
        /// <summary>
        /// Write an action
        /// </summary>
        /// <param name="action"></param>
        void WriteActionEvent(ActionBase action);

        /// <summary>
        /// Write a delete of an action
        /// </summary>
        /// <param name="shotId"></param>
        void WriteDeleteActionEvent(int shotId);

        /// <summary>
        /// Write a new period
        /// </summary>
        /// <param name="p"></param>
        /// <param name="hometeamSide"></param>
        void WritePeriodEvent(Period p, TeamEnums.Side hometeamSide,
            TeamEnums.SideOrigin origin);

        /// <summary>
        /// Removes a period written by WritePeriodEvent.
        /// </summary>
        void WritePeriodDeleteEvent(Period p);

        /// <summary>
        /// Takes only the changed players for the team, not the full roster.
        /// </summary>
        void WritePlayers(int teamid, List<ChangedPlayer> playerdiffs);

        /// <summary>
        /// Records when a report of the given type was published.
        /// </summary>
        void WritePublishReport(ReportEnums.Game type, DateTime createdAt);
    }
}
