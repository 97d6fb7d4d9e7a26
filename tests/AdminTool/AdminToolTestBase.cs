using System;
using System.Collections.Generic;
using System.IO;
using Prism.Events;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.AdminTool.Contracts.InfoClient;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Statistics.SingleGame.FaceOff;
using RENTELIO.Statistics.SingleGame.FOLight;
using RENTELIO.Statistics.SingleGame.Game;
using RENTELIO.Statistics.SingleGame.Shots;
using RENTELIO.Statistics.SingleGame.ShotsLight;
using RENTELIO.Statistics.SingleGame.ToI;
using Selderex.Tests.Server;
using Unity;
using Xunit;

namespace Selderex.Tests.AdminTool
{
    /// <summary>
    /// The AdminTool program after its start against the server stand-in: its start arguments
    /// (test mode, the stand-in's address) go into the container before the App.config of 013
    /// joins 010, 002, 006, 005 and 004. Each test has an empty ApplicationData folder of its own
    /// (XDG_CONFIG_HOME, see ClientCommonTestBase).
    /// </summary>
    [Collection(StandInServer.Collection)]
    public abstract class AdminToolTestBase : IDisposable
    {
        readonly string _OldConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        protected readonly string ConfigHome = Path.Combine(Path.GetTempPath(), "selderex-tests-" + Guid.NewGuid().ToString("N"));
        protected readonly StandInServer Server = new StandInServer();
        protected IUnityContainer Container { get; }

        protected AdminToolTestBase()
        {
            Directory.CreateDirectory(ConfigHome);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", ConfigHome);
            Container = TestHost.StartProgram("013_RENTELIOSelderexGuiAdminTool", Server.ServiceAddress);
        }

        /// <summary>The log-in of the stand-in's administrator, as the AdminTool's log-in screen does it.</summary>
        protected void Login() =>
            Container.Resolve<ILoginService>().LoginUser(new SELDEREXUser { Username = "admin" }, "hockey1", new Version(1, 0), Environment.OSVersion);

        public void Dispose()
        {
            Server.Dispose();
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _OldConfigHome);
            Directory.Delete(ConfigHome, true);
        }
    }

    /// <summary>
    /// The info client of a watched game, holding its game file only. 004's own one gets the
    /// files over the duplex info channel, which the stand-in (Mono) cannot host.
    /// </summary>
    public class FileInfoClient : IAdminToolInfoClient
    {
        public IEventAggregator InfoEvents { get; } = new EventAggregator();
        public void Open(int gameid, ClientEnums.Type type) { }
        public void OpenWithName(int gameid, string username, ClientEnums.Type type = ClientEnums.Type.None) { }
        public void Close() { }
        public void Say(string msg) { }
        public ClientEnums.Type CurrentClientEnum => ClientEnums.Type.AdminTool;
        public int? GameId => GameFile?.Game.Id;
        public IList<ClientEnums.Type> ConnectedClients => new List<ClientEnums.Type>();
        public GameFile GameFile { get; set; }
        public FaceOffFile FaceOffFile => null;
        public FOLightFile FOLightFile => null;
        public ShotFile ShotFileHome => null;
        public ShotFile ShotFileGuest => null;
        public ToIFile ToIFileHome => null;
        public ToIFile ToIFileGuest => null;
        public ShotLightFile ShotLightFileHome => null;
        public ShotLightFile ShotLightFileGuest => null;
    }
}
