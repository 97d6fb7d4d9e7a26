using System.Diagnostics;
using System.IO;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Gui.AdminTool
{
    public static class ExportContainerExtensions
    {
        /// <summary>
        /// Shows an export: its data is written under its file name to the temp folder and opened
        /// with the program that the system gives that kind of file.
        /// </summary>
        public static void Show(this ExportContainer container)
        {
            var path = Path.Combine(Path.GetTempPath(), container.Filename);
            File.WriteAllBytes(path, container.Data);
            Process.Start(new ProcessStartInfo(path) { UseShellExecute = true });
        }
    }
}
