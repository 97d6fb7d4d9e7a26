/*
 * Backs a notes editing screen reached through Prism region navigation. On arrival it reloads the
 * stored notes and checks whether the logged-in user may edit them under the current game status.
 * Save writes the notes through the statistics service and returns to IntermissionMainView in
 * MainContent, while cancel returns without saving. Both set a flag that ConfirmNavigationRequest
 * hands to Prism, so any other way of leaving the screen is refused.
 */
using System;
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Game.Contracts;
using RENTELIO.Selderex.Gui.Game.Constants;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using Unity;

namespace RENTELIO.Selderex.Gui.Game.Intermission.ViewModels
{
    public class EditNotesViewModel : ViewModelBase, IConfirmNavigationRequest
    {
        #region often used fields
        /// <summary>
        /// The container is used only to resolve the event aggregator and region manager, while the
        /// other services arrive as constructor parameters.
        /// </summary>
        private readonly IUnityContainer _Container;
        private readonly IEventAggregator _EventAggregator;
        readonly IRegionManager _RegionManager;
        readonly IGameStatusService _GameStatusService;
        private IIntermissionStatisticsService _IntermissionStatisticsService;
        private ILoginContext _LoginContext;
        #endregion
        #region Constructor
        public EditNotesViewModel(IUnityContainer container, IGameStatusService gss, IIntermissionStatisticsService iss, ILoginContext lc)
        {
            _Container = container;            
            _EventAggregator = _Container.Resolve<IEventAggregator>();
            _RegionManager = _Container.Resolve<IRegionManager>();
            _GameStatusService = gss;
            _IntermissionStatisticsService = iss;
            _LoginContext = lc;
            CancelCommand = new DelegateCommand(cancel);

            CreateSaveCommand(save);
        }
        #endregion

        #region Commands

        public DelegateCommand CancelCommand { get; private set; }

        #endregion
        #region Properties

        public String Cancel_Title
        {
            get
            {
                return this.Translator.Translate("Cancel");
            }
        }

        public String Save_Title
        {
            get
            {
                return this.Translator.Translate("Save");
            }
        }

        private void updateContentEnabled()
        {
            // Edit permission depends on the game status, which can change while the screen is
            // open, so this runs on bind and again on every GameInformationChangedEvent.
            ContentEnabled = _LoginContext.User.CanEdit(_GameStatusService.CurrentGameStatus);
        }

        /// <summary>
        /// Runs on each arrival, so the notes shown always come fresh from the service instead of
        /// being kept from an earlier visit.
        /// </summary>
        void bind()
        {
            updateContentEnabled();
            Notes = _IntermissionStatisticsService.GetNotes();
        }

        /// <summary>
        /// Notes gettable and settable
        /// </summary>
        public string Notes
        {
            get
            {
                return _Notes;
            }
            set
            {
                // Skipping equal values avoids raising PropertyChanged when the text did not
                // actually change.
                if (_Notes == value) return;
                _Notes = value;
                this.RaisePropertyChanged(() => Notes);
            }
        }

        /// <summary>
        /// This is false from OnNavigatedTo until save or cancel sets it, and while it is false
        /// ConfirmNavigationRequest refuses every navigation away.
        /// </summary>
        bool _AllowNavigate;
        string _Notes;


        #endregion
        #region Private Methods

        private void save()
        {
            // Saving is the first delegate handed to Call, and the flag and navigation are in the
            // second, so leaving the screen is tied to that continuation rather than done here
            // unconditionally.
            Call (() =>
                {
                    _IntermissionStatisticsService.SaveNotes(Notes);
                    return true;
                },
                x =>
                    {
                        // The flag must be set before RequestNavigate, because Prism asks
                        // ConfirmNavigationRequest during that request and would otherwise refuse
                        // it.
                        _AllowNavigate = true;
                        _RegionManager.RequestNavigate(MainMenuRegionNames.MainContent, "IntermissionMainView");
                    });
        }

        private void cancel()
        {
            _AllowNavigate = true;
            _RegionManager.RequestNavigate(MainMenuRegionNames.MainContent, "IntermissionMainView");
        }

        /// <summary>
        /// Prism calls this before leaving the view, and passing false to the callback cancels the
        /// navigation.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            continuationCallback(_AllowNavigate);
        }
        #endregion

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning true lets Prism reuse this instance when navigating back to the view.
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // The flag is reset on each arrival, so a value left true by an earlier save or cancel
            // cannot let the next visit be left freely.
            _AllowNavigate = false;

            var gicEvent = _EventAggregator.GetEvent<Client.Common.Events.GameInformationChangedEvent>();
            // The handler is marshalled to the UI thread because it sets a bound property.
            EventSubscriptionsService.AddSubscription(gicEvent.Subscribe(x=>
                                                                            {
                                                                                updateContentEnabled();
                                                                            }, ThreadOption.UIThread));

            Call(() => { bind(); });
        }
    }
}
