using System;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Contracts.LocalGameFile;
using RENTELIO.Selderex.Client.FaceOff.Contracts.DuringGame;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;
using RENTELIO.Statistics.SingleGame.FaceOff;
using RENTELIO.Types.Enums;
using RENTELIO.Types.Extensions;
using Selderex.Tests.ClientCommon;
using Selderex.Tests.Statistics;
using Unity;

namespace Selderex.Tests.FaceOff
{
    /// <summary>
    /// The FaceOff program as it starts (the App.config of 015 joins 010, 002, 006, 007 and 009),
    /// logged in offline as anna and with game 5101 opened from its local file, as the select-game
    /// screen does. The game is GameXml's, with the zone entry types added.
    /// </summary>
    public abstract class FaceOffTestBase : ClientCommonTestBase
    {
        protected static readonly GameIdentification Game = new GameIdentification(9001, 25, 5101);

        protected IUnityContainer Program { get; set; }
        protected IFaceOffService FaceOffs => Program.Resolve<IFaceOffService>();
        protected IPossessionService Possession => Program.Resolve<IPossessionService>();
        protected IIntermissionService Periods => Program.Resolve<IIntermissionService>();
        protected ITeamService Teams => Program.Resolve<ITeamService>();

        /// <summary>The zone entry types of GameEnums.ZoneEntryType, which 024's statistics count by id.</summary>
        const string EntryTypes = """
            <Type Id="1" Name="Skating" Sort="1" /><Type Id="2" Name="Pass" Sort="2" /><Type Id="3" Name="Dump-In" Sort="3" />
            <Type Id="4" Name="Shot" Sort="4" /><Type Id="5" Name="Faceoff" Sort="5" />
            """;

        protected static string NewGameFile(bool usePossession = true) =>
            GameXml.File(FaceOffFileTests.FaceOffClient)
                .Replace("""<Possession Use="1" />""", $"""<Possession Use="{(usePossession ? 1 : 0)}" /><ZoneEntryTypes>{EntryTypes}</ZoneEntryTypes>""")
                .Replace("</GameData>", "<GameEvents /><GameLog /></GameData>");

        protected FaceOffTestBase(bool usePossession = true)
        {
            Program = StartProgram();
            new XDocument(new XElement("Users", new XElement("User", new XAttribute("Id", 7), new XAttribute("Username", "anna"),
                new XAttribute("DisplayName", "Anna A"), new XAttribute("Password", "secret".ToPasswordHash())))).Save(Program.Resolve<IClientConfiguration>().UsersFileName);
            Program.Resolve<ILocalGameFileService>().Save(Game, Encoding.UTF8.GetBytes(NewGameFile(usePossession)));
            OpenGame(Program);
        }

        /// <summary>A start of the FaceOff program of its own, as after a restart.</summary>
        protected static IUnityContainer StartProgram()
        {
            return TestHost.StartProgram("015_RENTELIOSelderexGuiFaceOff");
        }

        /// <summary>What the user does after the start: log in offline, then open the game's local file.</summary>
        protected static void OpenGame(IUnityContainer program)
        {
            var login = program.Resolve<ILoginService>();
            login.LoginUser(login.GetAllCachedUsers().Single(), "secret", new Version(1, 0), ConnectionEnums.ConnectionType.Local);
            program.Resolve<ISelectGameService>().OpenGame(Game, false);
        }

        /// <summary>The FaceOff file as saved, read back by 024 as the reports and the admin tool do.</summary>
        protected RENTELIO.Statistics.SingleGame.FaceOff.Domain.Game ReadBack() =>
            new FaceOffFile(XDocument.Load(Program.Resolve<IClientConfiguration>().GameFileName(Game.SeasonId, Game.GameNumber, null))).Game;
    }
}
