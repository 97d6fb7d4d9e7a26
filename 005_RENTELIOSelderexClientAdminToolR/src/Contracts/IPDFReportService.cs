/*
 * Declares the contract for building report exports returned as an ExportContainer. One overload
 * works from a team id, the requested admin-tool output formats and a raw XML document with its
 * type. The others take a Report together with whichever parsed game, shot, face-off or
 * time-on-ice files that report needs.
 */
using System.Collections.Generic;
using static RENTELIO.Base.Enums.OutputEnums;
using static RENTELIO.Base.Enums.StatEntityEnums;
using RENTELIO.Selderex.Client.Common.CommonTypes.ReportManager;
using RENTELIO.Types.Infrastructure.Messages;
using RENTELIO.Statistics.SingleGame.FaceOff;
using RENTELIO.Statistics.SingleGame.Game;
using RENTELIO.Statistics.SingleGame.Shots;
using RENTELIO.Statistics.SingleGame.ToI;

namespace RENTELIO.Selderex.Client.AdminTool.Reports.Contracts
{
    public interface IPDFReportService
    {
        /// <summary>
        /// Takes the XML as a byte array together with its XmlDocumentType, rather than parsed
        /// statistics files.
        /// </summary>
        ExportContainer CreateReport(int tgId, List<OutputFormatEnums.AdminToolOutputFormatEnum> outputFormats, byte[] xmlDoc, XmlDocumentType type);
        ExportContainer CreateReport(Report report, GameFile gf);
        /// <summary>
        /// Shot and time-on-ice overloads take separate home and guest files.
        /// </summary>
        ExportContainer CreateReport(Report report, GameFile gf, ShotFile home, ShotFile guest);
        ExportContainer CreateReport(Report report, GameFile gf, FaceOffFile fo, ShotFile home, ShotFile guest);
        ExportContainer CreateReport(Report report, GameFile gf, ToIFile home, ToIFile guest);
    }
}
