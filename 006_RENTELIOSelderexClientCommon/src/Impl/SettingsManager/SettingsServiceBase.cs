/*
 * Keeps the settings on the logged-in user. Unity calls SetServices to store the login context,
 * cached user store and support provider, and it copies the provider's Url into ManualLink. Save
 * writes the settings into the user and persists them, runs the subclass hook, and then publishes
 * SettingsChangedEvent. Because of that order, listeners read settings that are already stored.
 */
using RENTELIO.Selderex.Client.Common.CommonTypes.SettingsManager;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Manual;
using Unity;

namespace RENTELIO.Selderex.Client.Common.Impl.SettingsManager
{
    public abstract class SettingsServiceBase : ClientCommonImplBase, ISettingsService
    {
        public SettingsServiceBase()
        {
        }

        /// <summary>
        /// ManualLink is only set here, so it stays null until Unity has run this injection method.
        /// </summary>
        [InjectionMethod]
        public void SetServices( ILoginContext lc, ICachedUserStore cus, ISupportProvider _provider )
        {
            _CachedUserStore = cus;
            _LoginContext = lc;
            _SupportProvder = _provider;

            ManualLink = _provider.Url;
        }

        private void writeSettings( SELDEREXSettings settings )
        {
            // Replaces the user's settings object and then asks the cached user store to save, so
            // changes persist through that store.
            _LoginContext.User.Settings = settings;

            _CachedUserStore.Save();
        }

        public SELDEREXSettings GetSettings()
        {
            return _LoginContext.User.Settings;
        }

        public void Save( SELDEREXSettings settings )
        {
            writeSettings( settings );
            UpdateSettingsChanged();
            FireEvent( new SettingsChangedEvent() );
        }

        public void StartTeamviewerSupport()
        {
            _SupportProvder.LaunchTeamviewer();
        }
        protected abstract void UpdateSettingsChanged();

        protected abstract override void performInit();
        private ICachedUserStore _CachedUserStore;
        private ILoginContext _LoginContext;
        private ISupportProvider _SupportProvder;

        public string ManualLink { get; private set; }
    }
}
