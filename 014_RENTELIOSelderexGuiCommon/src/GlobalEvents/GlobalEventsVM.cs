/*
 * View model holding one visibility flag for the global events view, taken from the stored
 * settings' GlobalEventsVisible value when constructed. It keeps the settings service so that
 * handleSettingsChanged can read the flag again later. The IsVisible setter raises a change
 * notification only when the value actually differs.
 */
using Prism.Events;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Gui.Infrastructure.Base;

namespace RENTELIO.Selderex.Gui.Common.GlobalEvents
{
    /// <summary>
    /// ViewModel for <see cref="GlobalEventsView"/>
    /// </summary>
    public class GlobalEventsVM : ViewModelBase
    {
        private ISettingsService _SettingsService;

        private bool _IsVisible = false;


        public GlobalEventsVM(IEventAggregator ea, ISettingsService ses)
        {
            _SettingsService = ses;

            IsVisible = _SettingsService.GetSettings().GlobalEventsVisible;
        }

        // Is the whole shebang visible in general?
        public bool IsVisible
        {
            get { return this._IsVisible; }
            set
            {
                if (this._IsVisible == value) { return; }
                this._IsVisible = value;
                RaisePropertyChanged(() => IsVisible);
            }
        }

        private void handleSettingsChanged()
        {
            IsVisible = _SettingsService.GetSettings().GlobalEventsVisible;
        }
    }
}
