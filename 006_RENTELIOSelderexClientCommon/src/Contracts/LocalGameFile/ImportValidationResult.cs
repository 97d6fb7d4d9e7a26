/*
 * Compares two game files field by field through ImportValidationResult: CurrentFile is one file
 * and OtherFile the other, and each flag reports one difference. SearchResultStore gathers lists
 * of tournaments, groups, venues, games and districts.
 */
using System;
using System.Collections.Generic;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Types;
using RENTELIO.Selderex.Client.Common.Contracts.LocalGameFile;
using RENTELIO.Selderex.Server.Types.ClientService.Common;

namespace RENTELIO.Selderex.Client.Common.Contracts.LocalGameFile
{
    public class SearchResultStore
    {
        public List<Tournament> Tournaments { get; set; }
        public List<Group> Groups { get; set; }
        public List<Venue> Venues { get; set; }
        public List<Server.Types.ClientService.Common.Game> Games { get; set; }
        public List<District> Districts { get; set; }
    }




    public class ImportValidationResult
    {
       
        public EventData CurrentFile { get; set; }
        public EventData OtherFile { get; set; }

        /// <summary>
        /// Each Diff flag is true when CurrentFile is null. Otherwise OtherFile must be set, or
        /// reading the flag throws a NullReferenceException. Example: game numbers 12 and 13 give
        /// true.
        /// </summary>
        public bool GameNumberDiff => CurrentFile == null || CurrentFile.GameNumber != OtherFile.GameNumber;
        public bool SeasonDiff => CurrentFile == null || CurrentFile.SeasonId != OtherFile.SeasonId;

        /// <summary>
        /// Compares the composed "Home - Guest" texts, so a change to either team name counts as a
        /// difference.
        /// </summary>
        public bool TeamsDisplayDiff => CurrentFile == null || CurrentFile.TeamsDisplay != OtherFile.TeamsDisplay;

        /// <summary>
        /// The timestamps are nullable: two nulls count as equal, while one null against a value
        /// counts as a difference.
        /// </summary>
        public bool CreatedAtDiff => CurrentFile == null || CurrentFile.CreatedAt != OtherFile.CreatedAt;
        public bool CreatedByDiff => CurrentFile == null || CurrentFile.CreatedBy != OtherFile.CreatedBy;

        public bool LastChangedAtDiff => CurrentFile == null || CurrentFile.LastChangedAt != OtherFile.LastChangedAt;
        public bool LastChangedByDiff => CurrentFile == null || CurrentFile.LastChangedBy != OtherFile.LastChangedBy;

        public bool EventCountDiff => CurrentFile == null || CurrentFile.EventCount != OtherFile.EventCount;

        /// <summary>
        /// Most values can be set only inside this assembly; CreatedAt, CreatedBy and EventCount
        /// can be set from anywhere.
        /// </summary>
        public class EventData
        {
            public ClientEnums.Type Type { get; internal set; }
            public int SeasonId { get; internal set; }
            public string SeasonName { get; internal set; }
            public string GroupName { get; internal set; }
            public int GameId { get; internal set; }
            public int GameNumber { get; internal set; }
            public string VenueName { get; internal set; }
            public string HomeTeam { get; internal set; }
            public string GuestTeam { get; internal set; }
            public string TeamsDisplay => $"{HomeTeam} - {GuestTeam}";
            public DateTime? CreatedAt { get; set; }
            public string CreatedBy { get; set; }
            public DateTime? LastChangedAt { get; internal set; }
            public string LastChangedBy { get; internal set; }
            public int EventCount { get; set; }
        }
    }


}
