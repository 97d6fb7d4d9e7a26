/*
 * Logs in as reporter and checks the player and referee searches of the game client proxy.
 */
using System;
using System.Linq;
using RENTELIO.Selderex.Proxy.Contracts;
using RENTELIO.Selderex.Server.Types.ClientService.Game;
using Xunit;

namespace Selderex.Tests.Server
{
    [Collection(StandInServer.Collection)]
    public class GameClientTests
    {
        [Fact]
        public void AvailablePlayersOfATeamAndRefereesAreLookedUp()
        {
            using var server = new StandInServer();
            var context = server.Proxy<ICommonClientProxy>().Login("reporter", "puck2", new Version(1, 0), Environment.OSVersion).Context;
            var proxy = server.Proxy<IGameClientProxy>();

            var players = proxy.GetAvailablePlayers(context, new SearchCriteriaPlayer { TTGId = 61, Lastname = "lind" });
            // The lowercase search text lind returns both Lind and Lindqvist, and suspended
            // players are included when IncludeSuspended is left unset.
            Assert.Equal(new[] { "Lind", "Lindqvist" }, players.Select(x => x.Lastname));
            Assert.True(players[1].Suspended);
            var eligible = proxy.GetAvailablePlayers(context, new SearchCriteriaPlayer { TTGId = 61, Lastname = "lind", IncludeSuspended = false });
            // With IncludeSuspended false, the suspended Lindqvist drops out and only player 1002
            // is left.
            Assert.Equal(1002, Assert.Single(eligible).Id);

            Assert.Equal("Svensson", Assert.Single(proxy.SearchReferee(context, "sve", false)).Lastname);
            // The boolean widens the referee search: false gives Svensson alone, and true adds
            // Svedberg after him.
            Assert.Equal(new[] { "Svensson", "Svedberg" }, proxy.SearchReferee(context, "sve", true).Select(x => x.Lastname));
        }
    }
}
