using RENTELIO.Selderex.Client.AdminTool.Contracts.GameFile;
using RENTELIO.Selderex.Client.AdminTool.Contracts.InfoClient;
using RENTELIO.Selderex.Client.AdminTool.Contracts.Output;
using RENTELIO.Selderex.Client.AdminTool.Contracts.ReportManager;
using RENTELIO.Selderex.Client.AdminTool.Contracts.StatEntityData;
using RENTELIO.Selderex.Client.AdminTool.Contracts.Summary;
using RENTELIO.Selderex.Client.AdminTool.Contracts.Update;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Manual;
using Selderex.Tests.AdminTool;
using Unity;
using Unity.Resolution;
using Xunit;

namespace Selderex.Tests.AdminToolProgram
{
    /// <summary>
    /// The AdminTool program (013) started from the App.config it ships (TestHost.StartProgram,
    /// AdminToolTestBase) and logged in to the server stand-in. A wrong type or configurator name in
    /// that file fails the start here.
    /// </summary>
    public class AdminToolProgramTests : AdminToolTestBase
    {
        [Fact]
        public void AfterLogInTheViewModelsGetTheirClientServices()
        {
            Login();

            // What the view models of the AdminTool's screens resolve.
            Assert.NotNull(Container.Resolve<IGameFileService>());
            Assert.NotNull(Container.Resolve<ISummaryService>());
            Assert.NotNull(Container.Resolve<IGameFileUpdateService>());
            Assert.NotNull(Container.Resolve<IGroupUpdateService>());
            Assert.NotNull(Container.Resolve<IXSLService>());
            Assert.NotNull(Container.Resolve<IOutputService>());
            Assert.NotNull(Container.Resolve<IStatEntityDataService>());
            Assert.NotNull(Container.Resolve<IAdminToolReportService>(new ParameterOverride("ai", Container.Resolve<IAdminToolInfoClient>())));
            Assert.NotNull(Container.Resolve<ISettingsService>().GetSettings());
            Assert.NotNull(Container.Resolve<ISupportProvider>());
        }
    }
}
