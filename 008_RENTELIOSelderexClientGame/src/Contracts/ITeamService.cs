/*
 * Declares the operations that one side's roster is managed through: looking up and searching
 * players, assigning them to lines and positions, changing jerseys and captaincy, reading
 * configured limits, and saving the lineup. Several changes come as a validation method returning
 * an ExecutionResult next to a method that performs the change, such as ValidateSave with Save and
 * ValidateChangeJersey with ChangeJersey. Two empty derived interfaces give the home and guest
 * sides distinct types.
 */
using System.Collections.Generic;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Game.Types;
using RENTELIO.Types.Infrastructure.Messages;
using RENTELIO.Types.Base;

namespace RENTELIO.Selderex.Client.Game.Contracts
{
    public interface ITeamService
    {
        int TeamId { get; }
        Team Team { get; }

        List<PlayerDTO> GetAvailablePlayers(SearchCriteriaPlayer sc);
        List<Tag> GetAvailableTags(bool updatefromserver);
        ExecutionResult ValidateTags(List<PlayerDTO> savelist);
        bool PlayerHasFutureEvents(int plrid, int timeinperiod, int periodno);
        (List<ChangedRosterPlayer> players, List<ChangedRosterOfficial> officials)? GetPreliminaryTeamRoster();
        void AcceptTeamPreliminaryRosterDiff();
        bool JerseyIsTaken(PlayerDTO player);
        void AddPlayer(PlayerDTO player, int jerseyNumber);

        List<PlayerDTO> GetAllPlayers();
        List<PlayerDTO> GetAllGK();
        IList<int> GetAllPlayerIds(bool onlyAssigned);
        PlayerDTO GetEG();
        PlayerDTO GetPlayer(int playerid);
        PlayerDTO GetAssignedPlayerByJersey(int jerseynumber);
        /// <summary>
        /// Returns an ExecutionResult for a proposed jersey change, while ChangeJersey takes the
        /// same player and number and returns nothing.
        /// </summary>
        ExecutionResult ValidateChangeJersey(PlayerDTO player, int newJersey, bool isNewPlayer);
        void ChangeJersey(PlayerDTO player, int newJersey);
        void ChangeSuspended(PlayerDTO player, bool isSuspended);
        /// <summary>
        /// Both position and sort may be null, and sort defaults to null, so callers can omit them.
        /// </summary>
        PlayerDTO AssignPlayer(PlayerDTO player, PlayerEnums.Line line, PlayerEnums.Position? position, int? sort = null);
        PlayerDTO MovePlayer(PlayerDTO player, PlayerEnums.Line newline, PlayerEnums.Position? position, int? sort = null);
        /// <summary>
        /// Unlike MovePlayer, position is required here and nothing is returned.
        /// </summary>
        void MovePlayerNEW(PlayerDTO player, PlayerEnums.Line newline, PlayerEnums.Position position);
        void DeAssignPlayer(PlayerDTO player);
        void ChangeJerseys(List<(int playerId, int newJersey)> players);
        PlayerDTO SetCaptain(PlayerDTO player, PlayerEnums.CaptainType? type);
        PlayerDTO SetStarting(PlayerDTO player, bool isStarting);
        
        void SetStartingGK(int gkId);
        List<CodeName> JerseyColors();
        string CurrentJerseyColorCode { get; }
        int AllowedPlayers { get; }
        int AllowedGoalies { get; }
        bool AllowEG { get; }
        bool CanAssignCaptain { get; }
        bool CanAssignAssistant { get; }
        bool CanAssignStarting(PlayerDTO plr);
        bool SetupValid { get; }

        /// <summary>
        /// validateOtherTeam defaults to true, so callers must pass false explicitly to turn it
        /// off.
        /// </summary>
        ExecutionResult ValidateSave(List<PlayerDTO> savelist, string jerseyCode, bool validateOtherTeam = true);
        void Save(List<PlayerDTO> savelist, string jerseyCode);
        void SavePlayerTags(List<PlayerDTO> playerdtolist);
        List<PlayerDTO> GetPlayersWithSuspensionOrAccumulations();
        bool HasPreliminaryDiffs();
        bool AllowPreliminaryRoster();
    }

    /// <summary>
    /// The team service of the home side; HomeTeamService fixes IsHomeTeam to true.
    /// </summary>
    public interface IHomeTeamService : ITeamService
    {
    }

    /// <summary>
    /// The team service of the guest side.
    /// </summary>
    public interface IGuestTeamService : ITeamService
    {
    }
}
