/*
 * Read-only view of the open game: identity, tournament, group, venue, period settings, status,
 * standing, statistics, logged users and clock. Period settings change only through
 * UpdatePeriodSettings. SelectedGamePeriodParameterId and CurrentGameStatus are nullable, so
 * callers must handle the case where none is set.
 */
using System;
using System.Collections.Generic;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes;

namespace RENTELIO.Selderex.Client.Common.Contracts
{
    public interface IGameInformationService
    {
        int GameId { get; }
        int GameNumber { get; }
        DateTime GameDateTime { get; }
        Tournament Tournament { get; }
        Group Group { get; }
        Venue Venue { get;  }
        List<GamePeriodParameter> GamePeriodParameters { get; }
        int? SelectedGamePeriodParameterId { get; }
        void UpdatePeriodSettings(GamePeriodParameter selectedPeriod);
        GameEnums.GameStatus? CurrentGameStatus { get; }
        string CurrentGameStatusDisplay { get; }
        string Standing { get; }
        string PeriodStandingDisplay { get; }
        TeamShotsStatisticsDTO TeamStatistics { get; }
        IList<GameLogUserDisplay> LoggedUsers { get; }
        int CurrentTimeInPeriod { get; }
        string CurrentTimeDisplay { get; }
        bool GameClockExists { get; }
        GamePeriodParameter GamePeriodParameter { get; }
        bool TimeOnIceAllowed { get; }
        bool HasAutomaticToI { get; }
    }
}
