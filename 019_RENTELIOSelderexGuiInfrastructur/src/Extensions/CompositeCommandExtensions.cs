using System.Windows.Input;
using Prism.Commands;

namespace RENTELIO.Selderex.Gui.Infrastructure.Extensions
{
    public static class CompositeCommandExtensions
    {
        /// <summary>
        /// Registers the command with the shared composite command once; a view model created
        /// again does not add a second handler.
        /// </summary>
        public static void RegisterCommandIfNotRegistered(this CompositeCommand composite, ICommand command)
        {
            if (!composite.RegisteredCommands.Contains(command))
            {
                composite.RegisterCommand(command);
            }
        }
    }
}
