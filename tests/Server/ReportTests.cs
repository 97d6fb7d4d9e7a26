/*
 * Logs in as reporter, publishes a PDF report and fetches the team and tournament logos.
 */
using System;
using System.Text;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Proxy.Contracts;
using RENTELIO.Types.Enums;
using RENTELIO.Types.Infrastructure.Messages;
using Xunit;

namespace Selderex.Tests.Server
{
    [Collection(StandInServer.Collection)]
    public class ReportTests
    {
        [Fact]
        public void AReportOfTheOpenGameIsPublishedAndTheReportLogosAreFetched()
        {
            using var server = new StandInServer();
            var proxy = server.Proxy<ICommonClientProxy>();
            var context = proxy.Login("reporter", "puck2", new Version(1, 0), Environment.OSVersion).Context;

            // The plain login context is refused for publishing, while the context returned by
            // OpenGame is accepted on the next line.
            Assert.Throws<MessageException>(() => proxy.PublishReport(context, 1, Encoding.ASCII.GetBytes("%PDF-1.4")));
            var opened = proxy.OpenGame(context, 9001, ClientEnums.Type.Game, false);
            proxy.PublishReport(opened.Context, 1, Encoding.ASCII.GetBytes("%PDF-1.4"));

            var home = proxy.GetReportLogo(opened.Context, 9001, (int)ReportEnums.ReportLogoType.HomeTeam, null);
            var guest = proxy.GetReportLogo(opened.Context, 9001, (int)ReportEnums.ReportLogoType.GuestTeam, null);
            // A PNG file begins with one byte followed by the ASCII letters PNG, so bytes 1 to 3
            // identify the image type.
            Assert.Equal("PNG", Encoding.ASCII.GetString(home, 1, 3));
            Assert.NotEqual(home, guest);
            // When the date argument is set, an empty array comes back rather than null.
            Assert.Empty(proxy.GetReportLogo(opened.Context, 9001, (int)ReportEnums.ReportLogoType.HomeTeam, new DateTime(2025, 9, 2)));
            // The tournament logo is fetched by group id 51 with the TournamentGroup logo type.
            Assert.Equal("PNG", Encoding.ASCII.GetString(proxy.GetTournamentLogo(opened.Context, 51, (int)ReportEnums.ReportLogoType.TournamentGroup, null), 1, 3));
        }
    }
}
