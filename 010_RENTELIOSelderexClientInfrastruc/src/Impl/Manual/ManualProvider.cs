/*
 * Reads the manual's Url attribute from the Manual element of the "RENTELIO.Selderex.Gui" section
 * at construction and throws MessageException if the section or element is missing.
 * LaunchTeamviewer starts the remote support executable stored beside the application.
 */
using System.Diagnostics;
using System.IO;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Manual;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Client.Infrastructure.Impl.Manual
{
    public class ManualProvider : ISupportProvider
    {
        const string RemoteSupportExeName = "TeamViewerQS.exe";

        const string SectionName = "RENTELIO.Selderex.Gui";
        const string NodeName = "Manual";
        public ManualProvider(IConfigProvider _provider)
        {
            var manual = _provider.GetConfig(SectionName);
            // GetConfig is called with its mandatory default, so ConfigProvider already throws for
            // a missing section. This check covers providers that return null instead.
            if (manual == null)
                throw new MessageException("Missing configuration section '{0}' in application configuration.", SectionName);

            var man = manual.Node[NodeName];
            if (man == null)
                throw new MessageException("Missing Manual node in GUI config");
            Url = man.GetStringAttr("Url");
        }

        public string Url { get; private set; }

        public void LaunchTeamviewer()
        {
            var path = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, RemoteSupportExeName);
            // If the executable is absent, the call does nothing and reports nothing.
            if (File.Exists(path))
            {
                // UseShellExecute lets the operating system shell start the program.
                Process.Start(new ProcessStartInfo(path) { UseShellExecute = true });
            }
        }
    }
}
