/*
 * Names the groups and games for UpdateGroups, with five flags choosing what is recalculated or
 * recreated. Being [Serializable], it travels as its fields rather than as a data contract.
 */
using System;
using System.Collections.Generic;

namespace RENTELIO.Selderex.Server.Types.ClientService.AdminTool
{
    [Serializable]
    public class UpdateGroupsParameters
    {
        public List<int> GroupIds { get; set; }
        public List<int> GameIds { get; set; }
        public bool RecalculateGroupStandings { get; set; }
        public bool UpdateOfficialStatistics { get; set; }
        public bool UpdateTeamRosters { get; set; }
        public bool RecreateGamePreviews { get; set; }
        public bool RecreateTodaysGames { get; set; }
    }
}
