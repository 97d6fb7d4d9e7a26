using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.FaceOff.Contracts.DuringGame;
using RENTELIO.Selderex.Client.Game.Contracts;
using RENTELIO.Selderex.Proxy.Contracts;
using RENTELIO.Statistics.SingleGame.ToI;
using Selderex.Tests.ClientCommon;
using Unity;
using Xunit;
using FaceOffTeamService = RENTELIO.Selderex.Client.FaceOff.Contracts.DuringGame.ITeamService;
using ToITeamService = RENTELIO.Selderex.Client.ToI.ITeamService;

namespace Selderex.Tests.Server
{
    /// <summary>
    /// Game 5101 as a new user opens it from the stand-in: the program started with the stand-in's
    /// address (the App.config it ships), logged in as reporter, the current season searched by
    /// the game number and the game opened as 014's SelectGameViewModel.SelectGame does it.
    /// </summary>
    [Collection(StandInServer.Collection)]
    public class OpenGameTests : ClientCommonTestBase
    {
        internal static IUnityContainer OpenGame(StandInServer server, string part, GameEnums.HomeGuest? side)
        {
            var program = TestHost.StartProgram(part, server.ServiceAddress);
            program.Resolve<ILoginService>().LoginUser(new SELDEREXUser { Username = "reporter" }, "puck2", new Version(1, 0), Environment.OSVersion);
            var select = program.Resolve<ISelectGameService>();
            var game = select.GetGames(new SearchCriteria { SeasonId = select.CurrentSeasonId, GameNumber = 5101 }, side)
                .SelectMany(x => x.Tournaments).SelectMany(x => x.Games).Single();
            select.OpenGame(new GameIdentification(game.Id, game.SeasonId, game.GameNumber), false, FileVersion.Last, side);
            return program;
        }

        /// <summary>
        /// The file of the client type as the program sent it back after opening (006's server
        /// connection sends it from its queue a moment later): the one whose log holds the log-on.
        /// </summary>
        static XDocument Uploaded(StandInServer server, ClientEnums.Type type)
        {
            var context = server.Proxy<ICommonClientProxy>().Login("admin", "hockey1", new Version(1, 0), Environment.OSVersion).Context;
            for (var tries = 0; ; tries++)
            {
                var file = XDocument.Load(new MemoryStream(server.Proxy<IAdminToolClientProxy>().FetchGamefile(context, 9001, type.ToId()).Value.DeCompress()));
                if (file.Root.Element("GameLog").Elements("Logon").Any() || tries == 40)
                    return file;
                Thread.Sleep(250);
            }
        }

        [Fact]
        public void TheGameProgramGetsTheTeamsPeriodsAndPenaltiesOfTheGame()
        {
            using var server = new StandInServer();
            var program = OpenGame(server, "016_RENTELIOSelderexGuiGame", null);

            var home = program.Resolve<IHomeTeamService>();
            Assert.Equal("Northfield HC", home.Team.Name);
            Assert.Equal(new[] { 1, 17 }, home.GetAllPlayers().Select(x => x.JerseyNumber).OrderBy(x => x));
            Assert.Equal(1200, program.Resolve<IIntermissionService>().CurrentPeriod.ActualLength);
            Assert.NotEmpty(program.Resolve<IPenaltyService>().GetOffence(1).Types.First().Minutes);
        }

        [Fact]
        public void TheFaceOffAndHomeToIProgramsGetTheTeamsAndTheirSetup_AndSendBackFiles024Reads()
        {
            using var server = new StandInServer();

            var faceoff = OpenGame(server, "015_RENTELIOSelderexGuiFaceOff", null);
            var faceoffTeams = faceoff.Resolve<FaceOffTeamService>();
            Assert.Equal(("Northfield HC", "Lakeside IK"), (faceoffTeams.HomeTeam.Name, faceoffTeams.GuestTeam.Name));
            // 024's ZoneEntryStats counts the entries by the fixed ids of GameEnums.ZoneEntryType.
            Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, faceoff.Resolve<IFaceOffService>().AvailableZoneEntryTypes.Select(x => x.Id));

            var toi = OpenGame(server, "021_RENTELIOSelderexGuiToI", GameEnums.HomeGuest.Home);
            var toiTeams = toi.Resolve<ToITeamService>();
            Assert.Equal(("Northfield HC", "Lakeside IK"), (toiTeams.HomeTeam.Name, toiTeams.GuestTeam.Name));
            var sent = new ToIFile(Uploaded(server, ClientEnums.Type.ToIHome)).Game.HomeTeam;
            Assert.Equal(new[] { (1, PlayerEnums.Position.GK, PlayerEnums.Line.GK), (17, PlayerEnums.Position.CE, PlayerEnums.Line.One) },
                sent.Players.Select(x => (x.Jerseynumber, x.Position, x.Line)));
        }
    }
}
