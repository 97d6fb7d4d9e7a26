/*
 * Tests a client that logged in offline as it opens game files, adds events to them and searches
 * the files it saved. The constructor writes a users file holding one user with a hashed password
 * and logs that user in locally, so each test starts as user 7 in the empty ApplicationData folder
 * that ClientCommonTestBase gives it. NewGameFile builds the XML a game file starts as, and Open
 * resolves the test GameFile and opens those bytes. The tests then read the file at the path
 * Config.GameFileName gives, reopen it, or ask the search services what was saved.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Contracts.LocalGameFile;
using RENTELIO.Selderex.Client.Common.Impl.SelectGame;
using RENTELIO.Types.Enums;
using RENTELIO.Types.Extensions;
using RENTELIO.Types.Infrastructure.Messages;
using Unity;
using Xunit;

namespace Selderex.Tests.ClientCommon
{
    /// <summary>
    /// A game file opened by a client that logged in offline: each event is saved at once to the file
    /// the client configuration names, and the offline game lists read those files.
    /// </summary>
    public class LocalGameFileTests : ClientCommonTestBase
    {
        /// <summary>
        /// The same season id goes into each GameIdentification and into the Season element of each
        /// file, and the path and search checks are made against it.
        /// </summary>
        const int Season = 2024;

        public LocalGameFileTests()
        {
            // The users file has to exist before the log-in below, and its hash is made from the
            // same "secret" that is passed to LoginUser.
            new XDocument(new XElement("Users", new XElement("User", new XAttribute("Id", 7), new XAttribute("Username", "anna"),
                new XAttribute("DisplayName", "Anna A"), new XAttribute("Password", "secret".ToPasswordHash())))).Save(Config.UsersFileName);
            var login = Container.Resolve<ILoginService>();
            // Single() relies on the file holding exactly one user. Logging in with
            // ConnectionType.Local makes user 7 the one whose id later appears on each saved
            // event.
            login.LoginUser(login.GetAllCachedUsers().Single(), "secret", new Version(1, 0), ConnectionEnums.ConnectionType.Local);
        }

        /// <summary>A game file as the server hands it out, before any event; the group's id is the tournament's plus one.</summary>
        static byte[] NewGameFile(int gameid, int gamenumber, bool withlog = true, string district = "North", int tournament = 4)
        {
            // A null district leaves the District attribute out, because XElement skips null
            // content, and withlog false leaves out GameLog. Both cases are used by tests below.
            // With the default tournament 4, the group id is 5.
            var doc = new XDocument(new XElement("GameData", new XAttribute("ClientType", 1),
                new XElement("GameInformation", new XAttribute("Id", gameid), new XAttribute("GameNumber", gamenumber),
                    new XAttribute("GameDate", "2024-03-02"), new XAttribute("GameTime", "18:30:00"),
                    new XElement("Season", new XAttribute("Id", Season), new XAttribute("Name", "2024/25")),
                    new XElement("Venue", new XAttribute("Id", 3), new XAttribute("Name", "Arena")),
                    new XElement("Tournament", new XAttribute("Id", tournament), new XAttribute("Name", "League"), district == null ? null : new XAttribute("District", district)),
                    new XElement("Group", new XAttribute("Id", tournament + 1), new XAttribute("Name", "A")),
                    new XElement("Teams",
                        new XElement("Team", new XAttribute("Type", "Home"), new XAttribute("Name", "Home Club"), new XAttribute("Shortname", "HOM")),
                        new XElement("Team", new XAttribute("Type", "Guest"), new XAttribute("Name", "Guest Club"), new XAttribute("Shortname", "GUE")))),
                new XElement("GameEvents"),
                withlog ? new XElement("GameLog") : null));
            // The document is saved into memory so that it reaches OpenGame and
            // ILocalGameFileService.Save as a byte array.
            var stream = new MemoryStream();
            doc.Save(stream);
            return stream.ToArray();
        }

        GameFile Open(GameIdentification game, byte[] data)
        {
            // The test GameFile is resolved through the container, which supplies whatever the
            // base class's constructor needs.
            var file = Container.Resolve<GameFile>();
            file.OpenGame(game, data);
            return file;
        }

        [Fact]
        public void AddedEventsAreSavedWhereTheConfigurationSaysAndReopenAsTheyWere()
        {
            var game = new GameIdentification(555, Season, 42);
            var file = Open(game, NewGameFile(555, 42));
            // This event carries no Id. The fresh file has no GameEvent, so DefaultIfEmpty(0)
            // gives LastEventId 0 and GetNextEventId gives 1.
            file.AddEvent(new XElement("GameEvent", new XAttribute("Type", "Goal")));
            // A delayed send still saves the file at once.
            file.AddEvent(new XElement("GameEvent", new XAttribute("Type", "Penalty")), sendInstant: false);

            // A path under ConfigHome shows that the file went into this test's XDG_CONFIG_HOME
            // folder.
            var path = Config.GameFileName(Season, 42, null);
            Assert.StartsWith(ConfigHome, path);
            // Reopening from the saved bytes runs DoOpenGame, which takes the highest Id, 2, as
            // LastEventId.
            var reopened = Open(game, File.ReadAllBytes(path));
            Assert.Equal(2, reopened.LastEventId);
            var events = XDocument.Load(path).Descendants("GameEvent").ToList();
            Assert.Equal(new[] { "Goal", "Penalty" }, events.Select(x => (string)x.Attribute("Type")));
            Assert.Equal(new[] { 1, 2 }, events.Select(x => (int)x.Attribute("Id")));
            // Each saved event carries the id of the user logged in offline.
            Assert.All(events, x => Assert.Equal(7, (int)x.Attribute("UserId")));

            // The next id is LastEventId 2 + 1 = 3, and the file on disk then holds all three
            // events.
            reopened.AddEvent(new XElement("GameEvent", new XAttribute("Type", "PeriodEnd")));
            Assert.Equal(new[] { 1, 2, 3 }, XDocument.Load(path).Descendants("GameEvent").Select(x => (int)x.Attribute("Id")));
        }

        [Fact]
        public void TheLocalFilesSearchFindsASavedGameByItsNumber()
        {
            // Game 42 is saved through an opened file's AddEvent and game 43 through
            // ILocalGameFileService.Save, so the search has to read files written both ways.
            Open(new GameIdentification(555, Season, 42), NewGameFile(555, 42)).AddEvent(new XElement("GameEvent", new XAttribute("Type", "Goal")));
            Container.Resolve<ILocalGameFileService>().Save(new GameIdentification(556, Season, 43), NewGameFile(556, 43));

            var search = Container.Resolve<ILocalGameFilesSearchService>();
            // Both files carry the same Season element, so exactly one season is listed.
            Assert.Equal(Season, search.Seasons.Single().Id);
            var found = search.All(Season).Games.Single(x => x.GameNumber == 42);
            Assert.Equal(555, found.Id);
            // GameDate 2024-03-02 and GameTime 18:30:00 are read together into one DateTime.
            Assert.Equal(new DateTime(2024, 3, 2, 18, 30, 0), found.GameDateTime);
            Assert.Equal("Home Club", found.HomeTeamName);
        }

        [Fact]
        public void AllGamesOfATournamentWithoutADistrictAreListed()
        {
            var files = Container.Resolve<ILocalGameFileService>();
            // Neither file has a District attribute.
            files.Save(new GameIdentification(555, Season, 42), NewGameFile(555, 42, district: null));
            files.Save(new GameIdentification(556, Season, 43), NewGameFile(556, 43, district: null));

            // Both games are expected under a single district entry, and since both use tournament
            // 4, under a single tournament too.
            var district = Container.Resolve<SearchHelper>().GetAllLocalGames(Season, null).Single();
            Assert.Equal(new[] { 42, 43 }, district.Tournaments.Single().Games.Select(x => x.GameNumber));
        }

        [Fact]
        public void ALocalSearchListsEachGameUnderItsOwnDistrictOnly()
        {
            var files = Container.Resolve<ILocalGameFileService>();
            // Different districts and tournaments, 4 and 6, so each game should land in a group of
            // its own.
            files.Save(new GameIdentification(555, Season, 42), NewGameFile(555, 42, district: "North", tournament: 4));
            files.Save(new GameIdentification(556, Season, 43), NewGameFile(556, 43, district: "South", tournament: 6));

            // The search date is the GameDate that both files carry.
            var found = Container.Resolve<SearchHelper>().GetGames(new SearchCriteria { SeasonId = Season, Date = new DateTime(2024, 3, 2) }, null);
            // The pairs are sorted by district name, so North with 42 comes before South with 43.
            Assert.Equal(new[] { ("North", 42), ("South", 43) },
                found.SelectMany(d => d.Tournaments.SelectMany(t => t.Games.Select(g => (d.Name, g.GameNumber)))).OrderBy(x => x.Name));
        }

        [Fact]
        public void AGameFileWithoutALogIsRefusedAndNotSaved()
        {
            // The missing GameLog element is named in the exception's message.
            var open = Assert.Throws<MessageException>(() => Open(new GameIdentification(555, Season, 42), NewGameFile(555, 42, withlog: false)));

            Assert.Contains("GameLog", open.Message);
            // No file exists at the game's path, so the refusal comes before anything is saved.
            Assert.False(File.Exists(Config.GameFileName(Season, 42, null)));
        }
    }
}
