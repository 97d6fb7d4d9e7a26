/*
 * Declares the contract for rendering single-game reports into bytes, each wrapped in an
 * ExecutionResult. Each method takes the parsed statistics files its report draws on, always
 * including the GameFile. All methods except CreateMediaReport also take a creation timestamp.
 */
using System;
using RENTELIO.Statistics.SingleGame.FaceOff;
using RENTELIO.Statistics.SingleGame.Game;
using RENTELIO.Statistics.SingleGame.Shots;
using RENTELIO.Statistics.SingleGame.ToI;
using RENTELIO.Types.Enums;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Client.AdminTool.Reports.Contracts
{
    public interface IReportCreatorService
    {
        ExecutionResult<byte[]> CreateGameReport(GameFile gamefile, ReportEnums.Game type, DateTime createdAt);
        ExecutionResult<byte[]> CreateShotReport(ShotFile HomeFile, ShotFile GuestFile, GameFile GameFile, ReportEnums.Game type, DateTime createdAt);
        ExecutionResult<byte[]> CreatePossessionReport(FaceOffFile FoFile, ShotFile homefile, ShotFile guestfile, GameFile GameFile, DateTime createdAt);
        ExecutionResult<byte[]> CreateFOChartReport(FaceOffFile FoFile, GameFile GameFile, DateTime createdAt);
        ExecutionResult<byte[]> CreateTimeOnIceReport(ToIFile HomeFile, ToIFile GuestFile, GameFile GameFile, DateTime createdAt);
        /// <summary>
        /// Takes the report type and every file kind, including both time-on-ice files, but no
        /// timestamp.
        /// </summary>
        ExecutionResult<byte[]> CreateMediaReport(ReportEnums.Game reportType, GameFile GameFile, FaceOffFile FoFile, ShotFile homefile, ShotFile guestfile, ToIFile toiHome, ToIFile toiGuest);
    }
}
