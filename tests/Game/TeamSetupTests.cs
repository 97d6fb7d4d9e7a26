using System.Linq;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Game.Contracts;
using Unity;
using Xunit;

namespace Selderex.Tests.Game
{
    /// <summary>
    /// The team setup before the game (BeforeGameHomeGuestTeamVM): the players are listed through
    /// the team service, their tags edited on the listed players and saved with SavePlayerTags into
    /// the local game file, which 024 reads back. The game is open offline, so the service gets no
    /// club tags from the server.
    /// </summary>
    public class TeamSetupTests : GameTestBase
    {
        /// <summary>
        /// Home skater #10 (id 12) got the club tag nhc-01 (the server stand-in's club tag, as 008
        /// translates it) while the server was there; without it, the team is listed again and
        /// the tag taken off.
        /// </summary>
        [Fact]
        public void ATaggedPlayerIsListedWithoutTheServerAndHisRemovedTagIsSaved()
        {
            var team = Container.Resolve<IHomeTeamService>();
            var players = team.GetAllPlayers();
            players.Single(x => x.Id == 12).PlayerTag = new Tag { Id = 1, ShortId = "NHC", TagId = "nhc-01", ClubId = 6 };
            team.SavePlayerTags(players);
            Assert.Equal("nhc-01", Saved.HomeTeam.Players.Single(x => x.Id == 12).TagId);

            players = team.GetAllPlayers();
            Assert.Equal("nhc-01", players.Single(x => x.Id == 12).PlayerTag?.TagId);
            players.Single(x => x.Id == 12).PlayerTag = null;
            team.SavePlayerTags(players);

            Assert.Null(Saved.HomeTeam.Players.Single(x => x.Id == 12).TagId);
        }
    }
}
