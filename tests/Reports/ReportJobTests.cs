/*
 * Report creators are run against game fixtures from ReportFiles. Most game-report tests render a
 * PDF and pass its bytes to ReportFiles.PdfText, then rebuild the same report's data with the
 * matching data creator and read it as XML to check attribute text. The tournament test instead
 * chains ReportFactory, PrepareReportScript and a page copy into a PDF and checks that one DataSet
 * reached the report, its detail bands and its subreports. The last tests cover the
 * duplicate-option filter and the logo resolver.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using DevExpress.XtraReports.UI;
using RENTELIO.Reports;
using RENTELIO.Reports.AdminTool;
using RENTELIO.Reports.FaceOff;
using RENTELIO.Reports.ReportCreator;
using RENTELIO.Reports.TimeOnIce;
using RENTELIO.Reports.Utility;
using RENTELIO.Types.Enums;
using RENTELIO.Types.Infrastructure.Messages;
using Xunit;
using static RENTELIO.Base.Enums.OutputEnums.OutputFormatEnums;

namespace Selderex.Tests.Reports
{
    /// <summary>
    /// The report jobs, called as 005, 008, 011 and 012 call them, from the files in ReportFiles.
    /// The stand-in prints no layout text (the .repx layouts are absent), so content is checked in
    /// the data each creator builds and binds, and the PDF only for being one.
    /// </summary>
    public class ReportJobTests
    {
        /// <summary>
        /// One fixed timestamp is passed to both the PDF path and the data path, so the two builds
        /// of a report see the same creation time and no result depends on the clock.
        /// </summary>
        private static readonly DateTime CreatedAt = new DateTime(2024, 3, 1, 21, 0, 0);

        /// <summary>
        /// Casting an XAttribute to string gives null when the attribute is absent, so a missing
        /// attribute fails the Equal against the expected text instead of throwing
        /// NullReferenceException.
        /// </summary>
        private static string Attr(XElement e, string name) => (string)e.Attribute(name);

        [Fact]
        public void OfficialGameSheet_HoldsBothTeamsTheGoalAndThePenalty_AndIsWrittenAsPdf()
        {
            // The asserts below show what this fixture holds: teams Hawks and Vipers, one goal and
            // one penalty coded HOOK.
            var game = ReportFiles.Game().Game;

            // 008's ReportsService and 005's ReportCreatorService.
            MemoryStream pdf = new ReportCreator(game, null).Create(ReportEnums.Game.OfficialGameSheetNHL, "Tester", CreatedAt);
            ReportFiles.PdfText(pdf.ToArray());

            // The data the creator binds the sheet to.
            XDocument data = ReportFiles.Xml(new ReportXMLCreator(game, ReportEnums.Game.OfficialGameSheetNHL, CreatedAt).Run("Tester"));
            // Equal on sequences compares element by element, so the order of the teams in the
            // data matters as well as their names.
            Assert.Equal(new[] { "Hawks", "Vipers" }, data.Descendants("Teams").Elements("Team").Select(t => Attr(t, "Name")));
            XElement goal = data.Descendants("Goal").Single();
            // Tuples compare member by member, so one Equal checks scorer, opposing goalie and
            // game situation together and shows the whole tuple on failure.
            Assert.Equal(("102", "201", "EQ"), (Attr(goal, "Scorer"), Attr(goal, "OpponentGoalie"), Attr(goal, "GameSituation")));
            XElement penalty = data.Descendants("Penalty").Single();
            Assert.Equal(("202", "2", "HOOK"), (Attr(penalty, "PenalizedPlayer"), Attr(penalty, "PIM"), Attr(penalty, "Description")));
            // The penalty code is also listed in its own Penaltycode element, and Single fails if
            // it appears more than once.
            Assert.Equal("HOOK", Attr(data.Descendants("Penaltycode").Single(), "Abbreviation"));
            XElement firstPeriod = data.Descendants("SummaryRow").First();
            // These values read as first side-second side: 1-0 matches the single goal and 0-2 the
            // two penalty minutes of the one penalty above.
            Assert.Equal(("1-0", "0-2"), (Attr(firstPeriod, "GAB"), Attr(firstPeriod, "PIMAB")));
        }

        [Fact]
        public void OfficialGameSheet_ScoresTheShootoutInTheOrderOfTheShots()
        {
            // Home scores, guest scores, home misses, guest scores. The grid numbers the shots down
            // its columns, so the fourth shot stands in row 1 beside the first.
            var game = ReportFiles.Shootout(true, true, false, true).Game;

            // The expected scores trace the shots in order: 1:0 after the home goal, 1:1 after the
            // guest goal, still 1:1 after the home miss, then 1:2 after the last guest goal.
            XDocument data = ReportFiles.Xml(new ReportXMLCreator(game, ReportEnums.Game.OfficialGameSheetNHL, CreatedAt).Run("Tester"));
            List<XElement> rows = data.Descendants("GWSRow").ToList();
            // GFGA1 is the first grid column, so rows 0 to 2 hold shots 1 to 3, and there must be
            // exactly three rows for this Equal to pass.
            Assert.Equal(new[] { "1:0", "1:1", "1:1" }, rows.Select(r => Attr(r, "GFGA1")));
            // The second column starts again at row 0, which is why the fourth shot's 1:2 is read
            // from rows[0].
            Assert.Equal("1:2", Attr(rows[0], "GFGA2"));
        }

        [Fact]
        public void OfficialGameSheet_OfAGameNotStartedYet_LeavesTheStartOfGameEmpty_AndIsWrittenAsPdf()
        {
            var game = ReportFiles.Unstarted().Game;

            MemoryStream pdf = new ReportCreator(game, null).Create(ReportEnums.Game.OfficialGameSheetNHL, "Tester", CreatedAt);
            ReportFiles.PdfText(pdf.ToArray());

            XDocument data = ReportFiles.Xml(new ReportXMLCreator(game, ReportEnums.Game.OfficialGameSheetNHL, CreatedAt).Run("Tester"));
            // StartOfGame must be written as an empty attribute, not left out, because Attr
            // returns null for a missing one and null would fail this Equal.
            Assert.Equal("", Attr(data.Descendants("SummaryRow2").Single(), "StartOfGame"));
        }

        [Fact]
        public void ShotChart_CountsTheHomeShotOnGoal_AndIsWrittenAsPdf()
        {
            var game = ReportFiles.Game().Game;
            var home = ReportFiles.Shots(true).Game;
            // The chart takes three files: one shot file per side plus the game file, passed to
            // both creators in home, guest, game order.
            var guest = ReportFiles.Shots(false).Game;

            // 011's and 005's calls.
            MemoryStream pdf = new ShotReportCreator(home, guest, game, null).Create();
            ReportFiles.PdfText(pdf.ToArray());

            XDocument data = ReportFiles.Xml(new ShotReportDataCreator(home, guest, game).Run());
            XElement analysis = data.Descendants("ShotAnalysis").Single();
            // SSG is counted per side: one for home, none for guest.
            Assert.Equal("1", Attr(analysis.Element("Home"), "SSG"));
            Assert.Equal("0", Attr(analysis.Element("Guest"), "SSG"));
            // Single with a predicate fails if player 102 is listed twice or not at all under
            // Home, so each shooter must have exactly one PlayerShots entry.
            XElement shooter = analysis.Element("Home").Elements("PlayerShots").Single(p => Attr(p, "PlayerID") == "102");
            Assert.Equal("1", Attr(shooter, "SSG"));
        }

        [Fact]
        public void TimeOnIceSummary_TimesTheHomeShift_AndIsWrittenAsPdf()
        {
            var game = ReportFiles.Game().Game;
            var home = ReportFiles.ToI(true).Game;
            // Unlike the shot creators, the time-on-ice creators take the game file first and the
            // two side files after it.
            var guest = ReportFiles.ToI(false).Game;

            // 012's and 005's calls.
            MemoryStream pdf = new TimeOnIceReportCreator(game, home, guest, null).Create();
            ReportFiles.PdfText(pdf.ToArray());

            XDocument data = ReportFiles.Xml(new TimeOnIceDataCreator(game, home, guest).Run());
            XElement toi = data.Descendants("Player").Single(p => Attr(p, "Id") == "102").Element("TimeOnIce");
            // One 45-second shift in period 1 makes the shift count 1 and both the total and the
            // P1 duration 00:45, written as mm:ss text.
            Assert.Equal(("1", "00:45", "00:45"), (Attr(toi, "TotalShifts"), Attr(toi, "TotalDuration"), Attr(toi, "P1Duration")));
        }

        [Fact]
        public void FaceOffChart_PlacesTheWinInTheNeutralZone_AndIsWrittenAsPdf()
        {
            var game = ReportFiles.Game().Game;
            var faceoff = ReportFiles.FaceOff().Game;

            // 005's call.
            MemoryStream pdf = new FaceOffChartCreator(faceoff, game, null).CreateData();
            // For the face-off chart, CreateData is the call that yields the PDF stream.
            ReportFiles.PdfText(pdf.ToArray());

            // Create gives the report bound to its data.
            DataSet ds = Assert.IsType<DataSet>(new FaceOffChartCreator(faceoff, game, null).Create().DataSource);
            // Attr reads attributes, so these checks rely on the DataSet columns being mapped as
            // XML attributes; with the default element mapping each Attr would return null.
            XDocument data = XDocument.Parse(ds.GetXml());
            XElement period = data.Descendants("Period").Single();
            Assert.Equal(("1", "0"), (Attr(period, "FaceoffsWonHome"), Attr(period, "FaceoffsWonGuest")));
            XElement won = period.Element("NeutralZone").Descendants("Faceoff").Single();
            // The one face-off won in the neutral zone has player 102 on the left marked + and
            // player 202 on the right marked -, which ties the winning sign to the first period's
            // FaceoffsWonHome of 1.
            Assert.Equal(("102", "+", "202", "-"), (Attr(won, "PlayerIdLeft"), Attr(won, "LeftSign"), Attr(won, "PlayerIdRight"), Attr(won, "RightSign")));
        }

        [Fact]
        public void FaceOffChart_WritesEachPlayersLastAndFirstName()
        {
            var game = ReportFiles.Game().Game;
            var faceoff = ReportFiles.FaceOff().Game;

            DataSet ds = Assert.IsType<DataSet>(new FaceOffChartCreator(faceoff, game, null).Create().DataSource);
            XElement scorer = XDocument.Parse(ds.GetXml()).Descendants("Player").Single(p => Attr(p, "Id") == "102");
            // Last and first names are stored as separate attributes of the Player row.
            Assert.Equal(("Scorer", "Sam"), (Attr(scorer, "LastName"), Attr(scorer, "FirstName")));
        }

        [Fact]
        public void FaceOffChart_WithoutTheLosingPlayer_StopsWithAMessageNamingTheTeam()
        {
            var game = ReportFiles.Game().Game;
            // With lostBy set to null, the face-off fixture has no losing player.
            var faceoff = ReportFiles.FaceOff(lostBy: null).Game;

            MessageException e = Assert.Throws<MessageException>(() => new FaceOffChartCreator(faceoff, game, null).CreateData());
            Assert.Contains("Losing player missing for FaceOff", e.Message);
            // The message text must contain HAW as well as the missing-player phrase.
            Assert.Contains("HAW", e.Message);
        }

        [Fact]
        public void TournamentReport_FromStatisticsXml_IsBoundThroughoutAndWrittenAsPdf()
        {
            DataSet ds = new DataSet();
            // ReadXml infers a schema from the nested elements, turning them into related tables
            // whose attributes become columns, and fills them from this one small statistics
            // document.
            ds.ReadXml(XDocument.Parse(@"<Statistics>
  <TournamentInformation Id=""4"" Name=""League"" Season=""2024"" />
  <Teams><Team Id=""11"" Name=""Hawks"" /><Team Id=""22"" Name=""Vipers"" /></Teams>
  <Games><Game Id=""7"" HomeTeamId=""11"" GuestTeamId=""22"" GoalsHome=""1"" GoalsGuest=""0"" /></Games>
</Statistics>").CreateReader());

            // As 005's PDFReportService builds its preview.
            XtraReport report = new ReportFactory().CreateReport(AdminToolOutputFormatEnum.Schedule);
            // PrepareReportScript binds ds and takes logos from the resolver; the asserts at the
            // end check that this binding reached the report, its detail bands and its subreports.
            new PrepareReportScript().Run(report, ds, new DefaultImageResolver());
            report.CreateDocument();
            XtraReport main = new XtraReport();
            // CreateDocument renders the pages, and moving them into a fresh XtraReport exports
            // only those rendered pages.
            main.Pages.AddRange(report.Pages);
            MemoryStream pdf = new MemoryStream();
            main.ExportToPdf(pdf, null);

            // Latin1 maps every byte to one character, so the raw PDF bytes can be searched as
            // text for a page object without decoding errors.
            Assert.Contains("/Type /Page ", System.Text.Encoding.Latin1.GetString(pdf.ToArray()));
            ReportFiles.PdfText(pdf.ToArray());
            Assert.Same(ds, report.DataSource);
            Assert.All(report.Bands.OfType<DetailReportBand>(), b => Assert.Same(ds, b.DataSource));
            List<XtraReport> subreports = report.Bands.SelectMany(b => b.Controls.OfType<XRSubreport>()).Select(s => s.ReportSource).ToList();
            // NotEmpty keeps the All check below from passing on an empty list when no band holds
            // a subreport.
            Assert.NotEmpty(subreports);
            Assert.All(subreports, s => Assert.Same(ds, s.DataSource));
        }

        [Fact]
        public void GameReport_OfAKindReportCreatorDoesNotHandle_FailsWithoutAPdf()
        {
            // ReportCreator handles only some report kinds, and GameSheetBlank throws
            // NotImplementedException, so Create returns no stream at all.
            var game = ReportFiles.Game().Game;

            // 005's ReportCreatorService hands this exception's message back as the call's error.
            Assert.Throws<NotImplementedException>(() => new ReportCreator(game, null).Create(ReportEnums.Game.GameSheetBlank, "Tester", CreatedAt));
        }

        [Fact]
        public void RemoveDuplicateReports_DropsOnlyTheFirstOfTwoOptionsSharingAReport()
        {
            var formats = new List<AdminToolOutputFormatEnum>
            {
                AdminToolOutputFormatEnum.Fairplay, AdminToolOutputFormatEnum.Schedule,
                AdminToolOutputFormatEnum.ShorthandedGoals, AdminToolOutputFormatEnum.FaceOffs, AdminToolOutputFormatEnum.Attendance,
            };

            // The list is changed in place, so the same variable is checked afterwards.
            formats.RemoveDuplicateReports();

            // The expected list drops Fairplay and FaceOffs, the earlier member of each pair
            // sharing a report, and keeps the remaining options in their original order;
            // CounterAttacks below yields no report at all.
            Assert.Equal(new[] { AdminToolOutputFormatEnum.Schedule, AdminToolOutputFormatEnum.ShorthandedGoals, AdminToolOutputFormatEnum.Attendance }, formats);
            // The options without a report give none, which 005 skips.
            Assert.Null(new ReportFactory().CreateReport(AdminToolOutputFormatEnum.CounterAttacks));
        }

        [Fact]
        public void ImageResolver_FindsLogosWhateverTheCase_AndPutAllReplacesEarlierLogos()
        {
            var resolver = new DefaultImageResolver();
            resolver.Put("HomeTeam", new byte[] { 1 });
            // The image is stored as HomeTeam but found as hometeam, so the keys compare without
            // regard to case.
            Assert.Equal(1, resolver.GetImageStream("hometeam").ReadByte());

            // 005 puts each game's logos with clear set, so an earlier game's logos must go.
            resolver.PutAll(new Dictionary<string, byte[]> { { "GuestTeam", new byte[] { 2 } } }, true);
            // PutAll with its second argument true clears the earlier entries first, so HomeTeam
            // is gone and only the newly put GuestTeam resolves.
            Assert.Null(resolver.GetImageStream("HomeTeam"));
            Assert.Equal(2, resolver.GetImageStream("GUESTTEAM").ReadByte());
        }
    }
}
