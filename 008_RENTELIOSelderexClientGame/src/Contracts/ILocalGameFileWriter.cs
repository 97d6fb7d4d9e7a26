/*
 * Declares one write method for each kind of change to the local game file. These cover roster and
 * jersey changes, team and game officials, referees, game status, periods, game events and GWS
 * shots, spectators, best players, GK statistics, notes, shots and FO data, report publishing and
 * period setup.
 */
#region

using System.Collections.Generic;
using System.Xml.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Game.Types.GameEvents;
using RENTELIO.Selderex.Client.Game.Types;
using RENTELIO.Selderex.Server.Types.ClientService.Game;
using RENTELIO.Types.Enums;

#endregion

namespace RENTELIO.Selderex.Client.Game.Contracts {
    internal interface ILocalGameFileWriter {
        void WriteJerseyChanged(PlayerDTO player, int teamid);
        /// <summary>
        /// Overload of WriteJerseyChanged that takes the player id and jersey number directly
        /// instead of a PlayerDTO.
        /// </summary>
        void WriteJerseyChanged(int playerId, int jersey, int teamid);
        void WriteSuspendedChanged(PlayerDTO player, int teamid);
        void WriteAddPlayer(PlayerDTO player, int jerseyNumber, int teamid, XElement stats);
        void WriteLineUp(List<PlayerDTO> players, string jerseyCode, int teamid);
        void WritePlayerTags(List<PlayerDTO> players, int teamid);
        void WriteTeamOfficials(List<TeamOfficial> saveList, int teamId);
        void WriteAddTeamOfficials(List<AvailableTeamOfficial> saveList,int teamid);
        void WriteGameOfficials(List<GameOfficialDTO> offDiffList);
        /// <summary>
        /// Both referee writers take the changed referees together with the current referee list.
        /// </summary>
        void WriteAddReferees(List<RefereeDTO> refDiffList, List<RefereeDTO> currentReferees);
        void WriteAssignReferees(List<RefereeDTO> refDiffList, List<RefereeDTO> currentReferees);

        void WriteGameStatusEvent(GameEnums.GameStatus status);

        void WritePeriodDeleteEvent(int periodToDeleteNumber);


        /// <summary>
        /// StartTime and EndTime are nullable TimeSpan values, so a period event can be written
        /// without either of them.
        /// </summary>
        void WritePeriodEvent(int perNo, GameEnums.PeriodType type,GameEnums.PeriodStatus status, int actualLength, System.TimeSpan? StartTime, System.TimeSpan? EndTime);



        void WriteAddGameEvent(GameEvent gameevent);
        void WriteDeleteGameEvent(GameEvent gameevent);
        void WriteAddGWSShotEvent(GWSShot shot);

        void WriteDeleteGWSShotEvent(GWSShot shot);

        /// <summary>
        /// spectators is nullable, so an unknown count can be written.
        /// </summary>
        void WriteSpectators(int? spectators);

        void WriteBestPlayers(BestPlayerBaseDTO bestplayers);

        void WriteGKStatistics(List<GKStatisticsDTO> gkStats);

        void WriteNotes(string notes);

        void WriteShotsFO(List<PlayerShotsFODTO> shotsFO);

        void WritePublishReport(ReportEnums.Game type, System.DateTime createdAt);
        void WritePeriodSetupChange(GamePeriodParameter ps);
    }
}
