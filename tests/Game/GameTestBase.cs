using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Contracts.LocalGameFile;
using RENTELIO.Selderex.Client.Game.Contracts;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;
using GameFile = RENTELIO.Statistics.SingleGame.Game.GameFile;
using RENTELIO.Types.Enums;
using RENTELIO.Types.Extensions;
using Selderex.Tests.ClientCommon;
using Selderex.Tests.Statistics;
using Unity;
using Xunit;

namespace Selderex.Tests.Game
{
    /// <summary>
    /// The Game program (008) after its start, an offline login and the opening of GameXml's game
    /// from its local file, with both rosters (starting keepers #1 and #30) and period 1 in
    /// progress. The App.config of 016 joins 010, 002, 006, 008 and 009; 008's
    /// configurator registers the program's own client configuration; so this container takes the
    /// place of the base class's one. The folder of the base class is kept: the files land in it.
    /// Opening the game starts the clock receiver on the internal broadcast port, which the game
    /// clock tests hold while they run; so these tests run alone, after the parallel ones (and so
    /// not beside the ClientCommon ones, which set the same XDG_CONFIG_HOME).
    /// </summary>
    [CollectionDefinition("Game", DisableParallelization = true)]
    public class GameCollection
    {
    }

    [Collection("Game")]
    public abstract class GameTestBase : ClientCommonTestBase
    {
        protected static readonly GameIdentification GameId = new GameIdentification(9001, 25, 5101);
        protected new IUnityContainer Container { get; }
        protected new IClientConfiguration Config => Container.Resolve<IClientConfiguration>();
        protected IGameEventService Events => Container.Resolve<IGameEventService>();
        protected IIntermissionService Periods => Container.Resolve<IIntermissionService>();
        protected Team Home => Container.Resolve<IHomeTeamService>().Team;
        protected Team Guest => Container.Resolve<IGuestTeamService>().Team;

        protected GameTestBase()
        {
            Container = TestHost.StartProgram("016_RENTELIOSelderexGuiGame");

            Directory.CreateDirectory(Path.GetDirectoryName(Config.UsersFileName));
            new XDocument(new XElement("Users", new XElement("User", new XAttribute("Id", 7), new XAttribute("Username", "anna"),
                new XAttribute("DisplayName", "Anna A"), new XAttribute("Password", "secret".ToPasswordHash())))).Save(Config.UsersFileName);
            var login = Container.Resolve<ILoginService>();
            login.LoginUser(login.GetAllCachedUsers().Single(), "secret", new Version(1, 0), ConnectionEnums.ConnectionType.Local);

            var doc = GameXml.Doc(1);
            doc.Root.Add(new XElement("GameEvents", GameXml.Event(1, Roster(1, 11, 12)), GameXml.Event(2, Roster(2, 21, 22))), new XElement("GameLog"));
            var data = new MemoryStream();
            doc.Save(data);
            Container.Resolve<ILocalGameFileService>().Save(GameId, data.ToArray());
            Container.Resolve<ISelectGameService>().OpenGame(GameId, false);
            Periods.SetCurrentPeriodStatus(GameEnums.PeriodStatus.InProgress);
        }

        static string Roster(int team, int gk, int skater) =>
            $"""TeamRoster|TeamId="{team}" UserId="7"|<TeamRoster><PlayersInGame><PlayerInGame PlayerId="{gk}" Position="GK" Line="GK" Starts="1" /><PlayerInGame PlayerId="{skater}" Position="LW" Line="One" /></PlayersInGame></TeamRoster>""";

        protected string GameFileName => Config.GameFileName(GameId.SeasonId, GameId.GameNumber, null);

        /// <summary>The events of the saved file, by type.</summary>
        protected XElement[] SavedEvents(string type) =>
            XDocument.Load(GameFileName).Descendants("GameEvent").Where(x => (string)x.Attribute("Type") == type).ToArray();

        /// <summary>The game file as saved, read back by 024 as the reports and the server do.</summary>
        protected RENTELIO.Statistics.SingleGame.Game.Domain.Game Saved => GameFile.Create(File.ReadAllBytes(GameFileName)).Game;
    }
}
