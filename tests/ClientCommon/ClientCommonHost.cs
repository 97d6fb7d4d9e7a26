using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Impl.LocalGameFile;
using RENTELIO.Selderex.Client.Infrastructure;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;
using RENTELIO.Selderex.Client.Infrastructure.Impl.Configuration;
using Unity;
using Unity.Lifetime;
using Xunit;

namespace Selderex.Tests.ClientCommon
{
    /// <summary>
    /// The status bar a program's shell registers (014's StatusBarViewModel); the tests have no window,
    /// so the work is just run.
    /// </summary>
    public class TestStatus : IStatusService
    {
        public void SetTitle(string title) { }
        public void SetText(string text) { }
        public void ClearText() { }
        public void ClearProgress() { }
        public void InitProgress(int max) { }
        public void SetProgress(int val) { }
        public T Perform<T>(string text, Func<T> func, int secondstowait = 30, Action timeOutAction = null, int waittimems = 100) { return func(); }
        public void Perform(string text, Action action, int secondstowait = 30, Action timeOutAction = null, int waittimems = 100) { action(); }
    }

    /// <summary>
    /// The client configuration of a game client, as 008 has it: one name and type whatever side is asked.
    /// </summary>
    public class GameClientConfiguration : ClientConfigurationBase
    {
        public override string ApplicationName => "Game";
        public override string ClientDirectoryName => "Game";
        public override bool TeamSpecific => false;
        public override ClientEnums.Type GetClientType(GameEnums.HomeGuest? homeguest) => ClientEnums.Type.Game;
        public override string GetClientName(GameEnums.HomeGuest? homeguest = null) => "Game";
        public override string GetClientName(ClientEnums.Type type) => "Game";
    }

    /// <summary>
    /// An app's local game file, as 011 has it: event ids go on from the highest id in the file.
    /// </summary>
    public class GameFile : LocalGameFileBase
    {
        public int LastEventId { get; private set; }

        protected override void DoOpenGame(XDocument doc)
        {
            LastEventId = doc.Descendants("GameEvent").Select(x => (int)x.Attribute("Id")).DefaultIfEmpty(0).Max();
        }

        protected override void DoAddEvent(XElement gameevent) { LastEventId = (int)gameevent.Attribute("Id"); }

        protected override int GetNextEventId() => LastEventId + 1;
    }

    [CollectionDefinition("ClientCommon")]
    public class ClientCommonCollection
    {
    }

    /// <summary>
    /// Builds the container as a game client's start does (App.config joins 010, 002 and 006; the
    /// program registers its own client configuration) and gives each test an empty ApplicationData
    /// folder of its own: XDG_CONFIG_HOME names it for .NET on Unix, which answers "" for a folder
    /// that does not exist. The tests of this collection run one after another, as the variable is
    /// the process's.
    /// </summary>
    [Collection("ClientCommon")]
    public abstract class ClientCommonTestBase : IDisposable
    {
        readonly string _OldConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        protected readonly string ConfigHome = Path.Combine(Path.GetTempPath(), "selderex-tests-" + Guid.NewGuid().ToString("N"));
        protected IUnityContainer Container { get; private set; }
        protected IClientConfiguration Config => Container.Resolve<IClientConfiguration>();

        protected ClientCommonTestBase()
        {
            Directory.CreateDirectory(ConfigHome);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", ConfigHome);
            Container = NewProgram();
        }

        /// <summary>A program start of its own, as after a restart of the client.</summary>
        protected static IUnityContainer NewProgram()
        {
            var container = Resolver.SetAndConfigure(new UnityContainer(), "RENTELIOSelderex.unity");
            container.RegisterType<IClientConfiguration, GameClientConfiguration>(new ContainerControlledLifetimeManager());
            return container;
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _OldConfigHome);
            Directory.Delete(ConfigHome, true);
        }
    }
}
