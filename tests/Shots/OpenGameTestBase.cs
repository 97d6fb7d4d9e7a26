using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Contracts.LocalGameFile;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;
using RENTELIO.Types.Enums;
using RENTELIO.Types.Extensions;
using Selderex.Tests.ClientCommon;
using Selderex.Tests.Statistics;
using Unity;
using Xunit;

namespace Selderex.Tests.Shots
{
    /// <summary>
    /// A Shots (011) or ToI (012) program after its start, an offline login and the opening of the
    /// home side's file of GameXml's game. The App.config the program ships (020, 021) joins 010, 002,
    /// 006 and the program's own configurator, which registers its own client configuration; so this
    /// container takes the place of the base class's game-client one. The folder of the base
    /// class is kept: the files land in it.
    /// </summary>
    [Collection("ClientCommon")]
    public abstract class OpenGameTestBase : ClientCommonTestBase
    {
        protected static readonly GameIdentification Game = new GameIdentification(9001, 25, 5101);
        protected new IUnityContainer Container { get; }
        protected new IClientConfiguration Config => Container.Resolve<IClientConfiguration>();
        protected string GameFileName => Config.GameFileName(Game.SeasonId, Game.GameNumber, GameEnums.HomeGuest.Home);

        protected OpenGameTestBase(string program, XDocument gamefile)
        {
            Container = TestHost.StartProgram(program);

            Directory.CreateDirectory(Path.GetDirectoryName(Config.UsersFileName));
            new XDocument(new XElement("Users", new XElement("User", new XAttribute("Id", 7), new XAttribute("Username", "anna"),
                new XAttribute("DisplayName", "Anna A"), new XAttribute("Password", "secret".ToPasswordHash())))).Save(Config.UsersFileName);
            var login = Container.Resolve<ILoginService>();
            login.LoginUser(login.GetAllCachedUsers().Single(), "secret", new Version(1, 0), ConnectionEnums.ConnectionType.Local);

            var data = new MemoryStream();
            gamefile.Save(data);
            Container.Resolve<ILocalGameFileService>().Save(Game, data.ToArray(), GameEnums.HomeGuest.Home);
            Container.Resolve<ISelectGameService>().OpenGame(Game, false, FileVersion.Default, GameEnums.HomeGuest.Home);
        }

        /// <summary>GameXml's game as the server hands it to a client: with an empty event list and log.</summary>
        protected static XDocument NewGameFile(int clienttype)
        {
            var doc = GameXml.Doc(clienttype);
            doc.Root.Add(new XElement("GameEvents"), new XElement("GameLog"));
            return doc;
        }

        protected XDocument SavedFile => XDocument.Load(GameFileName);
    }
}
