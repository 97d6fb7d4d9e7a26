// Stand-in for Prism (not served): Prism.Commands.DelegateCommandBase, what DelegateCommand and
// DelegateCommand<T> share: ICommand and CanExecuteChanged on the thread that built the command.
using System;
using System.Threading;
using System.Windows.Input;

namespace Prism.Commands
{
    public abstract class DelegateCommandBase : ICommand
    {
        /// <summary>
        /// The context of the thread that built the command (the UI thread for view models);
        /// CanExecuteChanged is raised through it.
        /// </summary>
        private readonly SynchronizationContext _synchronizationContext = SynchronizationContext.Current;

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Tells the bound controls to ask CanExecute again.
        /// </summary>
        public void RaiseCanExecuteChanged()
        {
            RaiseOn(_synchronizationContext, CanExecuteChanged, this);
        }

        /// <summary>
        /// Calls the handler on the context's thread: at once when on it (or without a context),
        /// else posted to it. CompositeCommand raises its CanExecuteChanged the same way.
        /// </summary>
        internal static void RaiseOn(SynchronizationContext context, EventHandler handler, object sender)
        {
            if (handler == null)
                return;
            if (context != null && context != SynchronizationContext.Current)
                context.Post(state => handler(sender, EventArgs.Empty), null);
            else
                handler(sender, EventArgs.Empty);
        }

        bool ICommand.CanExecute(object parameter)
        {
            return CanExecute(parameter);
        }

        void ICommand.Execute(object parameter)
        {
            Execute(parameter);
        }

        protected abstract bool CanExecute(object parameter);

        protected abstract void Execute(object parameter);
    }
}
