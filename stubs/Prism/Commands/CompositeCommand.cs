// Stand-in for Prism (not served): Prism.Commands.CompositeCommand, one command that executes all
// commands registered with it.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Input;

namespace Prism.Commands
{
    public class CompositeCommand : ICommand
    {
        private readonly List<ICommand> _registeredCommands = new List<ICommand>();
        private readonly SynchronizationContext _synchronizationContext = SynchronizationContext.Current;

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// A copy of the registered commands, in order of registering.
        /// </summary>
        public IList<ICommand> RegisteredCommands
        {
            get
            {
                lock (_registeredCommands)
                {
                    return new List<ICommand>(_registeredCommands);
                }
            }
        }

        /// <summary>
        /// Registering a command twice, or the composite in itself, throws.
        /// </summary>
        public virtual void RegisterCommand(ICommand command)
        {
            if (command == null)
                throw new ArgumentNullException("command");
            if (command == this)
                throw new ArgumentException("A composite command cannot be registered in itself.", "command");
            lock (_registeredCommands)
            {
                if (_registeredCommands.Contains(command))
                    throw new InvalidOperationException("The command is already registered.");
                _registeredCommands.Add(command);
            }
            command.CanExecuteChanged += OnRegisteredCommandCanExecuteChanged;
            OnCanExecuteChanged();
        }

        public virtual void UnregisterCommand(ICommand command)
        {
            bool removed;
            lock (_registeredCommands)
            {
                removed = _registeredCommands.Remove(command);
            }
            if (removed)
            {
                command.CanExecuteChanged -= OnRegisteredCommandCanExecuteChanged;
                OnCanExecuteChanged();
            }
        }

        /// <summary>
        /// True when at least one command is registered and every registered command can execute.
        /// </summary>
        public virtual bool CanExecute(object parameter)
        {
            var commands = RegisteredCommands;
            foreach (var command in commands)
            {
                if (!command.CanExecute(parameter))
                    return false;
            }
            return commands.Count > 0;
        }

        /// <summary>
        /// Executes each registered command with the parameter, in order of registering.
        /// </summary>
        public virtual void Execute(object parameter)
        {
            foreach (var command in RegisteredCommands)
            {
                command.Execute(parameter);
            }
        }

        private void OnRegisteredCommandCanExecuteChanged(object sender, EventArgs e)
        {
            OnCanExecuteChanged();
        }

        private void OnCanExecuteChanged()
        {
            DelegateCommandBase.RaiseOn(_synchronizationContext, CanExecuteChanged, this);
        }
    }
}
