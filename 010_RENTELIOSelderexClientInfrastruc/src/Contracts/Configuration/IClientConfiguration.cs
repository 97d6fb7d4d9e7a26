using System;
using RENTELIO.Base.Enums;
using RENTELIO.Types.Enums;

namespace RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration
{
    /// <summary>
    /// What kind of client runs and where it keeps its files. ClientConfigurationBase builds the
    /// paths; each client names itself and its type.
    /// </summary>
    public interface IClientConfiguration
    {
        string ApplicationName { get; }
        string GetClientName(GameEnums.HomeGuest? homeguest = null);
        string GetClientName(ClientEnums.Type type);
        string ClientDirectoryName { get; }
        /// <summary>
        /// True for clients that work for one team (home or guest) of a game.
        /// </summary>
        bool TeamSpecific { get; }
        ClientEnums.Type GetClientType(GameEnums.HomeGuest? homeguest);

        bool IsGameClient { get; }
        bool IsFaceOffClient { get; }
        bool IsAdminToolClient { get; }

        string UsersFileName { get; }
        string GameOfficialsFileName { get; }
        string GameFileDirectory { get; }
        string GameFileDirectorySeason(int seasonid);
        string GameFileName(int seasonid, int gamenumber, GameEnums.HomeGuest? homeguest);
        string GameFileName(int seasonid, int gamenumber, ClientEnums.Type type);
        string TournamentLogoFileName(int tgId, ReportEnums.ReportLogoType logotype);
        string LogFileName();
        string LogFileUploaded(DateTime now);
        string GameLogoFileName(int clubId);

        string ImageDirectory { get; }
        string LogDirectory { get; }
        string LogUploadedDirectory { get; }
        string OutputDirectory { get; }
        string GameClockEvalDirectory { get; }
    }
}
