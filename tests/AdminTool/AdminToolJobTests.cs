using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using ClosedXML.Excel;
using RENTELIO.Base.Enums;
using RENTELIO.Reports;
using RENTELIO.Selderex.Client.AdminTool.Contracts.GameFile;
using RENTELIO.Selderex.Client.AdminTool.Contracts.Output;
using RENTELIO.Selderex.Client.AdminTool.Contracts.ReportManager;
using RENTELIO.Selderex.Client.AdminTool.Contracts.Search;
using RENTELIO.Selderex.Client.AdminTool.Contracts.StatEntityData;
using RENTELIO.Selderex.Client.AdminTool.Contracts.Summary;
using RENTELIO.Selderex.Client.AdminTool.Contracts.Update;
using RENTELIO.Selderex.Client.AdminTool.Types;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Proxy.Contracts;
using RENTELIO.Selderex.Server.Types.ClientService;
using RENTELIO.Selderex.Types.Base;
using RENTELIO.Statistics.SingleGame.Game;
using RENTELIO.Types.Enums;
using RENTELIO.Types.Infrastructure.Messages;
using Selderex.Tests.Reports;
using Selderex.Tests.Statistics;
using Unity;
using Unity.Resolution;
using Xunit;

namespace Selderex.Tests.AdminTool
{
    /// <summary>
    /// The AdminTool's jobs as its screens call them, against the stand-in's games 9001 (GameXml's
    /// game number and teams; shot files imported by the tests) and 9002 (a game file only).
    /// </summary>
    public class AdminToolJobTests : AdminToolTestBase
    {
        /// <summary>
        /// The GameNumber 5101 is what appears as the first cell of every goal row expected below;
        /// GameId 9001 is what the files are imported under.
        /// </summary>
        static readonly GameIdentification Game9001 = new GameIdentification { GameId = 9001, SeasonId = 25, GameNumber = 5101 };

        /// <summary>A shot-file action in period 1 (home plays left); x and y in metres.</summary>
        static string Action(string code, int team, int jersey, int goalie, int time, int x, int y) =>
            $"""Action|TeamId="{team}" Period="1" Time="{time}"|<Action Code="{code}" PlayerJersey="{jersey}" OpponentJersey="{goalie}" GameSituation="EQ" CreatedAt="{time}" Time="{time}"{(code == "G" ? " OpponentGoals=\"0\"" : "")}><Position X="{x * 1000}" Y="{y * 1000}" /><PuckGoalPosition X="1500" Y="800" /></Action>""";

        /// <summary>Game 9001's shot files, as the admin tool imports them: two home goals and a shot, one guest goal.</summary>
        void ImportShotFiles()
        {
            var files = Container.Resolve<IGameFileService>();
            // The home file lists the shot SSG and the goal at 300 seconds before the goal at 100,
            // and the guest's goal is at 200. So file order is not time order, and the time-sorted
            // rows expected later cannot come from file order alone.
            foreach (var (type, doc) in new[]
            {
                (ClientEnums.Type.ShotsHome, GameXml.Doc(2, GameXml.SidePeriod1, Action("SSG", 1, 10, 30, 300, 52, 15), Action("G", 1, 10, 30, 300, 50, 14), Action("G", 1, 10, 30, 100, 45, 10))),
                (ClientEnums.Type.ShotsGuest, GameXml.Doc(3, GameXml.SidePeriod1, Action("G", 2, 20, 1, 200, 10, 20))),
            })
            {
                // Each file type gets its own name under the test's ConfigHome, so the two saves
                // do not overwrite each other, and Dispose deletes the folder with them.
                var path = Path.Combine(ConfigHome, type + ".xml");
                doc.Save(path);
                files.ImportGameFile(9001, (int)type, path);
            }
            // Checking the messages once after both imports stops the test here, before a summary
            // or report is built from files that did not import.
            Assert.False(files.GetMessages().HasError);
        }

        /// <summary>Goal rows of the workbook: game, teams, scorer's team, time, period, situation, rink x and y.</summary>
        static string[] GoalRows(ExportContainer excel)
        {
            Assert.Equal(ExportFormat.Excel, excel.Format);
            using var book = new XLWorkbook(new MemoryStream(excel.Data));
            // Skip(1) drops the header row. Cells 1 to 11 of each row are joined with '|', so an
            // empty cell still keeps its place as an empty field between two bars.
            return book.Worksheet(1).RowsUsed().Skip(1)
                .Select(r => string.Join("|", Enumerable.Range(1, 11).Select(c => r.Cell(c).GetFormattedString()))).ToArray();
        }

        /// <summary>
        /// Builds the report service for one game the way a watched game's screen would. The game
        /// file (Item1 of the loaded pair) is wrapped in a FileInfoClient and passed as the
        /// constructor parameter named ai. FileInfoClient answers null for every station file, so
        /// only the game file reaches the service.
        /// </summary>
        IAdminToolReportService ReportsOf(int gameid)
        {
            var file = Container.Resolve<IGameFileService>().TryLoadGameFile(gameid).Item1;
            return Container.Resolve<IAdminToolReportService>(new ParameterOverride("ai", new FileInfoClient { GameFile = new GameFile(file) }));
        }

        [Fact]
        public void OnlineLogin_MakesTheServerSearchDataUsable()
        {
            Login();

            var search = Container.Resolve<ISearchDataProvider>();
            Assert.Equal(2, search.GetSeasons().Count);
            Assert.Equal(new[] { "North", "South" }, search.GetDistricts().Select(x => x.Name));
            var tournament = Assert.Single(search.GetTournaments(25, null));
            Assert.Equal("Division 1 North", tournament.Name);
            Assert.Equal(new[] { 51, 52 }, search.GetGroups(tournament.Id).Select(x => x.Id));
        }

        [Fact]
        public void GoalSummaryExcel_ListsTheGoalsOfBothShotFilesByTime_AsSeenFromOneSide()
        {
            Login();
            ImportShotFiles();

            // Rows come in time order (100, 200, 300), and the shot SSG at 300 gives no row. The
            // home goal at (45, 10) is expected as 45|20 and the one at (50, 14) as 50|16, while
            // the guest's at (10, 20) is expected as 50|20.
            var excel = Container.Resolve<ISummaryService>().GoalSummaryExcel(new List<GameIdentification> { Game9001 });

            // The guest, playing right, has its goal turned round to the home side's view.
            Assert.Equal(new[]
            {
                "5101|1|Home HC|2|Guest HC|1|100|1|EQ|45|20",
                "5101|1|Home HC|2|Guest HC|2|200|1|EQ|50|20",
                "5101|1|Home HC|2|Guest HC|1|300|1|EQ|50|16",
            }, GoalRows(excel));
        }

        [Fact]
        public void GoalSummaryExcel_SkipsAGameWithoutShotFiles()
        {
            Login();
            ImportShotFiles();

            var excel = Container.Resolve<ISummaryService>().GoalSummaryExcel(new List<GameIdentification>
            {
                Game9001, new GameIdentification { GameId = 9002, SeasonId = 25, GameNumber = 5102 },
            });

            // Game 9002 has no imported shot files, yet the export neither throws nor adds a row;
            // only 9001's three goals remain.
            Assert.Equal(3, GoalRows(excel).Length);
        }

        [Fact]
        public void GameReport_IsAPdfOfTheGameFile_WithTheGamesLogosFromTheServer()
        {
            Login();

            // No shot files are imported here; the game file alone is enough for the game report.
            var pdf = ReportsOf(9001).CreateReport(ReportEnums.Game.GameReport);

            Assert.Equal((ExportFormat.PDF, "Off. Game Report.pdf"), (pdf.Format, pdf.Filename));
            // The PDF is run through text extraction only; its text is not asserted.
            ReportFiles.PdfText(pdf.Data);
            // The stand-in has a home and a guest team logo for game 9001.
            var logos = Container.Resolve<IImageResolver>();
            // The logos are looked up by the enum's description string, the key the image resolver
            // is asked with.
            Assert.NotNull(logos.GetImageStream(ReportEnums.ReportLogoType.HomeTeam.ToEnumDescription()));
            Assert.NotNull(logos.GetImageStream(ReportEnums.ReportLogoType.GuestTeam.ToEnumDescription()));
        }

        [Fact]
        public void TeamRosterPreview_IsAPdfOfTheGroupsRosterDocument()
        {
            Login();

            // The PDF Reports screen lists a group's formats under the tab of their group.
            var format = Container.Resolve<IStatEntityDataService>().GetOutputFormats(51).Single(x => x.GroupEnum == OutputEnums.OutputFormatGroupEnums.AdminTool.TeamRoster);
            // The Single above fails the test unless group 51 offers exactly one format in the
            // TeamRoster group, and that format must also be the TeamRoster output.
            Assert.Equal(OutputEnums.OutputFormatEnums.AdminToolOutputFormatEnum.TeamRoster, format.Enum);
            var pdf = Container.Resolve<IOutputService>().GetOutput(51, format);

            Assert.Equal((ExportFormat.PDF, "Team rosters.pdf"), (pdf.Format, pdf.Filename));
            ReportFiles.PdfText(pdf.Data);
        }

        /// <summary>A ToI-file shift of one player in period 1.</summary>
        static string Shift(int team, int time, string inOut, int jersey) =>
            $"""Shift|TeamId="{team}" Period="1" Time="{time}"|<Clock IsRunning="1" /><{inOut}><Player Jersey="{jersey}" /></{inOut}>""";

        [Fact]
        public void ToIShiftReport_OfAGroup_IsAnExcelOfTheShiftsInTheToIFilesOfItsGames()
        {
            Login();
            // Game 9001 of group 51 gets both ToI files; 9002 has none.
            var files = Container.Resolve<IGameFileService>();
            foreach (var (type, doc) in new[]
            {
                (ClientEnums.Type.ToIHome, GameXml.Doc(5, GameXml.SidePeriod1, Shift(1, 0, "In", 10), Shift(1, 12, "Out", 10), Shift(1, 60, "In", 10), Shift(1, 78, "Out", 10))),
                (ClientEnums.Type.ToIGuest, GameXml.Doc(6, GameXml.SidePeriod1, Shift(2, 100, "In", 20), Shift(2, 114, "Out", 20))),
            })
            {
                var path = Path.Combine(ConfigHome, type + ".xml");
                doc.Save(path);
                files.ImportGameFile(9001, (int)type, path);
            }

            // The report is asked for by group 51, not by game, so it reaches 9001 through its
            // group. This service is resolved without the ai override that ReportsOf passes.
            var excel = Container.Resolve<IAdminToolReportService>().GetTOIShiftReport(51);

            Assert.Equal((ExportFormat.Excel, "ToIShiftReport.xlsx"), (excel.Format, excel.Filename));
            using var book = new XLWorkbook(new MemoryStream(excel.Data));
            // No row is skipped here, since the two heading rows are part of the expected output.
            // Nine cells hold the team name and four columns per file. The counts fit shifts no
            // longer than each heading: 12 s is counted first under 15, 18 s only under 20, giving
            // 0|0|1|2.
            var rows = book.Worksheet(1).RowsUsed().Select(r => string.Join("|", Enumerable.Range(1, 9).Select(c => r.Cell(c).GetFormattedString()))).ToArray();
            // The game's home team, with its shifts of 12 and 18 seconds and the guests' one of 14.
            Assert.Equal(new[]
            {
                "|Shifts by ToIHome||||Shifts by ToIGuest|||",
                "Team|5|10|15|20|5|10|15|20",
                "Home HC|0|0|1|2|0|0|1|1",
            }, rows);
        }

        [Fact]
        public void ClosingTheContextsOfLoadedFiles_ClosesTheirGamesOnTheServer()
        {
            Login();
            var files = Container.Resolve<IGameFileService>();
            var context = files.TryLoadGameFile(9002).Item2;
            // The ids are copied into a new ConnectionContext before CloseContexts runs, so the
            // Ping below is made with the context as it was opened.
            var opened = new ConnectionContext { Id = context.Id, UserId = context.UserId };

            files.CloseContexts();

            Assert.Throws<NotLoggedOnException>(() => Container.Resolve<ICommonClientProxy>().Ping(opened));
        }

        [Fact]
        public void ShotChart_WithoutTheShotFiles_StopsWithAMessage()
        {
            Login();

            // ImportShotFiles is not called here, and FileInfoClient gives null for both shot
            // files.
            var e = Assert.Throws<MessageException>(() => ReportsOf(9001).CreateReport(ReportEnums.Game.ShotChart));
            Assert.Contains("Shotfiles are missing", e.Message);
        }

        [Fact]
        public void PublishingTheGameReportsOfAGameWithoutStationFiles_PublishesThePlayerSummary()
        {
            Login();

            // All four report kinds are asked for, though game 9002 has a game file only.
            Container.Resolve<IGameFileUpdateService>().PublishReports(9002, new GameUpdateParameters
            {
                PublishGameReports = true, PublishShotsReports = true, PublishFOReports = true, PublishTOIReports = true,
            });

            // Each published report is recorded in the game file written back to the server.
            var published = Container.Resolve<IGameFileService>().TryLoadGameFile(9002).Item1.Descendants("GameEvent")
                .Where(e => (string)e.Attribute("Type") == "PublishReport").Select(e => (int)e.Element("Report").Attribute("TypeId"));
            // The shot, face-off and ToI flags add no record; only PlayerSummary is written back.
            Assert.Equal(new[] { (int)ReportEnums.Game.PlayerSummary }, published);
        }
    }
}
