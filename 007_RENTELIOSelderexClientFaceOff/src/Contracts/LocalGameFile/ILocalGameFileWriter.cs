/*
 * Declares the writes to a local game file. These cover action events and their deletion by id and
 * event type, period events with the home team side, per-team player changes and a report publish
 * record.
 */
using System.Collections.Generic;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.FaceOff.Types;

namespace RENTELIO.Selderex.Client.FaceOff.Contracts.LocalGameFile
{
    using System;
    using RENTELIO.Base.Enums;
    using RENTELIO.Types.Enums;

    internal interface ILocalGameFileWriter
    {
        void WriteActionEvent(EventBase action);
        void WriteDeleteActionEvent(int evId, GameEnums.EventTypeFO e);
        void WritePeriodEvent(RENTELIO.Selderex.Client.Common.CommonTypes.Period p, TeamEnums.Side hometeamside, TeamEnums.SideOrigin origin);
        void WritePeriodDeleteEvent(RENTELIO.Selderex.Client.Common.CommonTypes.Period p);
        /// <summary>
        /// Player changes for one team id are passed as a list of ChangedPlayer differences.
        /// </summary>
        void WritePlayers(int teamid, List<ChangedPlayer> playerdiffs);
        void WritePublishReport(ReportEnums.Game type, DateTime createdAt);
    }
}
