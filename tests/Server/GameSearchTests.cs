/*
 * Logs in as reporter, lists the seasons and searches the current season's games, first by date
 * and then by game number. A search result carries the matching games together with their venues
 * and districts.
 */
using System;
using System.Linq;
using RENTELIO.Selderex.Proxy.Contracts;
using RENTELIO.Selderex.Server.Types.ClientService.Common;
using Xunit;

namespace Selderex.Tests.Server
{
    [Collection(StandInServer.Collection)]
    public class GameSearchTests
    {
        [Fact]
        public void SeasonsAreListedAndGamesAreFoundByDateAndByGameNumber()
        {
            using var server = new StandInServer();
            var proxy = server.Proxy<ICommonClientProxy>();
            var context = proxy.Login("reporter", "puck2", new Version(1, 0), Environment.OSVersion).Context;

            var seasons = proxy.Seasons(context);
            Assert.Equal(new[] { "2024/25", "2025/26" }, seasons.Select(x => x.Name));
            // Single fails unless exactly one season is flagged as current.
            var current = seasons.Single(x => x.Current);

            // The search date has no time part, yet it finds the game at 19:00 that day, so the
            // match is by calendar day.
            var bydate = proxy.SearchGames(context, new GameSearchCriteria { SeasonId = current.Id, GameDate = new DateTime(2025, 9, 20) });
            var game = Assert.Single(bydate.Games);
            Assert.Equal(5101, game.GameNumber);
            Assert.Equal("Northfield HC", game.HomeTeamName);
            Assert.Equal(new DateTime(2025, 9, 20, 19, 0, 0), game.GameDateTime);
            Assert.Equal("North Arena", Assert.Single(bydate.Venues).Name);
            // A date search also returns the venue and district of the found game.
            Assert.Equal("North", Assert.Single(bydate.Districts).Name);

            var bynumber = proxy.SearchGames(context, new GameSearchCriteria { SeasonId = current.Id, GameNumber = 5102 });
            Assert.Equal(9002, Assert.Single(bynumber.Games).Id);
            Assert.Equal("Lakeside IK", bynumber.Games[0].HomeTeamName);

            // A game number with no match gives an empty list, not null, since Assert.Empty throws
            // on null.
            Assert.Empty(proxy.SearchGames(context, new GameSearchCriteria { SeasonId = current.Id, GameNumber = 4999 }).Games);
        }
    }
}
