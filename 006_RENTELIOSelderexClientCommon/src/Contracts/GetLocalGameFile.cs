/*
 * Defines lookup types for finding games: districts hold tournaments, and tournaments hold games.
 * SearchCriteria narrows a search. GameFileMismatchException carries the local and server
 * EventData of a game file as an ImportValidationResult, whose flags report which fields differ.
 */
using System;
using System.Collections.Generic;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Selderex.Client.Common.Contracts.LocalGameFile;
using RENTELIO.Selderex.Server.Types.ClientService.Common;
using RENTELIO.Types.Extensions;

namespace RENTELIO.Selderex.Client.Common.Contracts
{
    public class GameLookup
    {
        /// <summary>
        /// Kann ein test-game sein oder ein normales Game?
        /// </summary>
        public bool IsTest { get; set; }
        public int Id { get; set; }
        public int GameNumber { get; set; }
        public string HomeTeamName { get; set; }
        public string HomeTeamNameShort { get; set; }
        public string GuestTeamName { get; set; }
        public string GuestTeamNameShort { get; set; }

        /// <summary>
        /// Both team texts join the two names with " - "; for example, "Home" and "Guest" give
        /// "Home - Guest".
        /// </summary>
        public string TeamsDisplay => $"{HomeTeamName} - {GuestTeamName}";
        public string TeamsDisplayShort => $"{HomeTeamNameShort} - {GuestTeamNameShort}";
        public DateTime GameDate { get; set; }
        public DateTime GameTime { get; set; }
        public int VenueId { get; set; }
        public string VenueName { get; set; }
        /// <summary>
        /// Example: GameNumber 42 and VenueName "Arena" give "[42] [date time] [Arena] Home -
        /// Guest". The RENTELIO extensions format the date from GameDate and the time from
        /// GameTime.
        /// </summary>
        public string DisplayName => $"[{GameNumber}] [{GameDate.ToRENTELIODateFormat()} {GameTime.ToRENTELIOTimeFormat()}] [{VenueName}] {HomeTeamName} - {GuestTeamName}";
        /// <summary>
        /// Same text as TeamsDisplayShort.
        /// </summary>
        public string DisplayNameShort => $"{HomeTeamNameShort} - {GuestTeamNameShort}";
        public int TournamentGroupId { get; set; }
        public int TournamentId { get; set; }
        public int SeasonId { get; set; }
    }

    public class DistrictLookup
    {
        public int Id { get; set; }
        public string Name { get; set; }

        public IList<TournamentLookup> Tournaments { get; set; }
    }

    public class TournamentLookup
    {
        public int Id { get; set; }
        public string Name { get; set; }

        public IList<GameLookup> Games { get; set; }
    }

    public class SearchCriteria
    {
        /// <summary>
        /// ApplySecurity starts true, so a new criteria applies security unless a caller turns it
        /// off; the other filters start null or zero.
        /// </summary>
        public SearchCriteria()
        {
            ApplySecurity = true;
        }

        public bool ApplySecurity { get; set; }
        public DateTime? Date { get; set; }
        public int? VenueId { get; set; }
        public int? GameNumber { get; set; }
        public int SeasonId { get; set; }
    }

    public class GameFileMismatchException : Exception
    {
        public ImportValidationResult ValidationResult { get; internal set; }

        /// <summary>
        /// The local data becomes CurrentFile and the server data becomes OtherFile, so the diff
        /// flags compare local against server.
        /// </summary>
        public GameFileMismatchException(string msg, ImportValidationResult.EventData local, ImportValidationResult.EventData server) : base(msg)
        {
            ValidationResult = new ImportValidationResult
            {
                CurrentFile = local,
                OtherFile = server
            };
        }
    }
}
