/*
 * Sets up the regions of the main ToI window. The constructor keeps the injected services,
 * resolves the event aggregator, and creates a single GameInfoView with its view model,
 * registering it in the container under the view's full type name. On navigation it asks the
 * region manager to show that game-info view, the menu, the registered events list and the main
 * content. It then subscribes to settings changes and calls bind, which it also calls on every
 * settings change.
 */
namespace RENTELIO.Selderex.Gui.ToI.Main.ViewModels
{
    using global::RENTELIO.Selderex.Client.Common;
    using global::RENTELIO.Selderex.Client.Common.Contracts;
    using global::RENTELIO.Selderex.Client.Common.Contracts.GameInformation;
    using global::RENTELIO.Selderex.Client.Common.Events;
    using global::RENTELIO.Selderex.Client.ToI;
    using global::RENTELIO.Selderex.Client.ToI.Contracts.DuringGame;
    using global::RENTELIO.Selderex.Gui.Infrastructure.Base;
    using global::RENTELIO.Selderex.Gui.ToI.Main.Views;
    using global::RENTELIO.Selderex.Gui.ToI.Registered.Views;
    using global::RENTELIO.Selderex.Gui.ToI.GameInfo;
    using global::Prism.Events;
    using global::Prism.Regions;
    using global::RENTELIO.Selderex.Client.ToI.Contracts;
    using global::RENTELIO.Selderex.Gui.Infrastructure.Contracts;
    using global::RENTELIO.Selderex.Gui.Infrastructure.Constants;
    using global::RENTELIO.Selderex.Gui.ToI.OnIce.ViewModels;
    using global::RENTELIO.Selderex.Gui.ToI.Registered.ViewModels;
    using global::RENTELIO.Selderex.Gui.ToI.Settings.ViewModels;
    using global::RENTELIO.Selderex.Gui.ToI.Settings.Views;
    using global::RENTELIO.Types.Common;
    using global::RENTELIO.Types.Infrastructure;
    using global::RENTELIO.Types.Infrastructure.Messages;
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Windows.Media.Imaging;
    using global::Unity;
    using global::Unity.Resolution;
    using static global::RENTELIO.Selderex.Client.Common.Events.SettingsChangedEvent;
    using global::RENTELIO.Selderex.Gui.Common.GameInformation.ViewModels;
    using global::RENTELIO.Selderex.Gui.Common.GameInformation.Views;
    using global::RENTELIO.Selderex.Gui.ToI.Utility;
    using global::RENTELIO.Selderex.Client.Common.CommonTypes;

    public class MainVM : ViewModelBase, INavigationAware, IRegionMemberLifetime
    {
        #region Constructors

        public MainVM(IRegionManager rm,
                      IUnityContainer c,
                      ITimeOnIceService tois,
                      ISettingsService ss,
                      IEventService evs,
                      IGameTimeService gts)
        {
            _gameTimeService = gts;
            _RegionManager = rm;
            _TimeOnIceService = tois;
            _Container = c;
            _SettingsService = ss;
            _eventService = evs;
            _EventAggregator = _Container.Resolve<IEventAggregator>();

            var gameInfoView = new GameInfoView(_Container.Resolve<GameInfoVM>());
           
            // Prism region navigation resolves views as object by this name, so registering the
            // ready-made instance PerContainer gives every navigation to the game-info region this
            // same view and view model.
            c.RegisterInstance<object>(typeof(GameInfoView).FullName, gameInfoView, InstanceLifetime.PerContainer);
        }

        #endregion

        #region Properties

        public string Test_Label => Translator.Translate("This is ToI Main View");

        #endregion

        #region Methods

        private void bind()
        {

        }

        private void subscribeEvents()
        {
            // Settings changes are delivered on the UI thread, so bind can touch bound properties
            // directly.
            EventSubscriptionsService.Subscribe<SettingsChangedEvent>(
                x =>
                {
                    bind();
                },
                Prism.Events.ThreadOption.UIThread,
                null,
                false);
        }

        #endregion

        #region Fields

        private readonly IEventAggregator _EventAggregator;
        private readonly IRegionManager _RegionManager;
        private readonly ITimeOnIceService _TimeOnIceService;
        private readonly IUnityContainer _Container;

        private readonly ISettingsService _SettingsService;

        private readonly IGameTimeService _gameTimeService;
        private readonly IEventService _eventService;

        #endregion

        #region Methods (overrides)

        /// <inheritdoc />
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Always true, so Prism navigates to this existing instance instead of creating
            // another.
            return true;
        }

        /// <inheritdoc />
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        /// <inheritdoc />
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // The navigation target is the type's full name, matching the name used for the
            // instance registered in the constructor.
            _RegionManager.RequestNavigate(Constants.RegionNamesMain.GameInfo, typeof(GameInfoView).FullName);
            _RegionManager.RequestNavigate(Constants.RegionNamesMain.Menu, typeof(MenuView).FullName);
            _RegionManager.RequestNavigate(Constants.RegionNamesMain.List, typeof(RegisteredEventsView).FullName);
            _RegionManager.RequestNavigate(Constants.RegionNamesMain.Main, typeof(MainContentView).FullName);

            // Subscribing happens each time this view is navigated to; bind then runs once
            // directly, so it does not depend on a settings change arriving.
            subscribeEvents();

            bind();
        }
        #endregion
    }
}
