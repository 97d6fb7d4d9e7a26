/*
 * Holds one menu entry's title and target view name, both fixed at construction, with two bindable
 * flags whose setters notify only on a real change.
 */
using System.Windows.Input;
using RENTELIO.Selderex.Client.Infrastructure.Base;

namespace RENTELIO.Selderex.Gui.Infrastructure.Base
{
    /// <summary>
    /// One entry of a MenuVMBase menu: its Command (set by MenuVMBase) navigates to TargetViewName.
    /// </summary>
    public class MenuItem : NotificationObject
    {
        /// <summary>
        /// The constructor writes the backing fields directly, so no PropertyChanged is raised for
        /// the initial checked and enabled state.
        /// </summary>
        public MenuItem(string title, string targetViewName, bool isChecked, bool isEnabled)
        {
            Title = title;
            TargetViewName = targetViewName;
            _IsChecked = isChecked;
            _IsEnabled = isEnabled;
        }

        public string Title { get; private set; }
        public string TargetViewName { get; private set; }
        /// <summary>
        /// Command raises no notification, so a later assignment does not reach bindings that have
        /// already read it.
        /// </summary>
        public ICommand Command { get; set; }

        private bool _IsChecked;
        public bool IsChecked
        {
            get { return _IsChecked; }
            set
            {
                // Assigning the value the flag already has returns early, so it raises no
                // PropertyChanged.
                if (_IsChecked == value) return;
                _IsChecked = value;
                RaisePropertyChanged(() => IsChecked);
            }
        }

        private bool _IsEnabled;
        public bool IsEnabled
        {
            get { return _IsEnabled; }
            set
            {
                if (_IsEnabled == value) return;
                _IsEnabled = value;
                RaisePropertyChanged(() => IsEnabled);
            }
        }
    }
}
