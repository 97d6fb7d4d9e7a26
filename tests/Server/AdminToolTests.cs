/*
 * Logs in as admin on a StandInServer and walks the admin tool proxy with that login context. It
 * lists seasons, districts, tournaments and groups, then does a fetch, edit and import round trip
 * on game file 9002, and finally reads the output formats of group 51.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Selderex.Proxy.Contracts;
using RENTELIO.Selderex.Server.Types.ClientService.AdminTool;
using Xunit;

namespace Selderex.Tests.Server
{
    /// <summary>
    /// xUnit runs tests in one collection one after another, so servers started by these test
    /// classes never run at the same time.
    /// </summary>
    [Collection(StandInServer.Collection)]
    public class AdminToolTests
    {
        [Fact]
        public void SearchDataGameFilesAndOutputFormatsOfAGroup()
        {
            using var server = new StandInServer();
            var context = server.Proxy<ICommonClientProxy>().Login("admin", "hockey1", new Version(1, 0), Environment.OSVersion).Context;
            var proxy = server.Proxy<IAdminToolClientProxy>();

            Assert.Equal(2, proxy.GetAllSeasons(context).Count);
            Assert.Equal(new[] { "North", "South" }, proxy.GetAllDistricts(context).Select(x => x.Name));
            var tournament = Assert.Single(proxy.GetTournaments(context, new SearchCriteriaTournament { SeasonId = 25, ExcludeTest = true }));
            Assert.Equal("Division 1 North", tournament.Name);
            // ExcludeTest narrows season 25 from two tournaments to one, and Assert.Single returns
            // that one for the group lookup above.
            Assert.Equal(2, proxy.GetTournaments(context, new SearchCriteriaTournament { SeasonId = 25 }).Count);
            Assert.Equal(new[] { 51, 52 }, proxy.GetGroups(context, tournament.Id).Select(x => x.Id));

            // FetchGamefile returns compressed bytes: DeCompress and XDocument.Load turn them into
            // XML, and ToByteArray below turns the edited document back into bytes for import.
            var fetched = XDocument.Load(new MemoryStream(proxy.FetchGamefile(context, 9002, ClientEnums.Type.Game.ToId()).Value.DeCompress()));
            fetched.Root.Element("GameInformation").Add(new XElement("GameEvent", new XAttribute("Id", 1), new XAttribute("Type", "Period")));
            proxy.ImportGameFile(context, 9002, ClientEnums.Type.Game.ToId(), fetched.ToByteArray());
            var imported = XDocument.Load(new MemoryStream(proxy.FetchGamefile(context, 9002, ClientEnums.Type.Game.ToId()).Value.DeCompress()));
            // Fetching again after the import shows the server kept the added Period event.
            Assert.Equal("Period", imported.Root.Element("GameInformation").Element("GameEvent").Attribute("Type").Value);

            var formats = proxy.GetOutputFormats(context, 51);
            Assert.Equal(new[] { "Scoring leaders", "Team rosters" }, formats.Select(x => x.Name));
            // The second format is matched by its numeric document type id, which is the enum
            // value cast to int.
            Assert.Equal((int)StatEntityEnums.XmlDocumentType.TeamRosters, formats[1].XMLDocumentTypeId);
        }
    }
}
