/*
 * Drives the system data screen, which switches its main region between a group update view and an
 * invalidate view. When Prism navigates here, OnNavigatedTo announces the change with a
 * ViewChangedEvent, builds the two commands and opens the group update view by default. Both
 * commands and that default go through Navigate. Navigate asks the region manager for the view by
 * its full type name, then sets exactly one of the two checked flags to match, so the bound
 * controls can show which page is active.
 */
using System.Linq.Expressions;
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using RENTELIO.Selderex.Client.AdminTool.Contracts.Search;
using RENTELIO.Selderex.Gui.AdminTool.Constants;
using RENTELIO.Selderex.Gui.AdminTool.SystemData.Views;
using RENTELIO.Selderex.Gui.Infrastructure.Base;

namespace RENTELIO.Selderex.Gui.AdminTool.SystemData.ViewModels {
    public class SystemViewModel : ViewModelBase, INavigationAware {
        #region Construcotr

        public SystemViewModel( IEventAggregator eag, IRegionManager rm, ISearchDataProvider sdp ) {
            _EventAggregator = eag;
            _RegionManager = rm;
            _SearchDataProvider = sdp;
        }

        #endregion

        #region Props

        public string UpdateGroups_Label => Translator.Translate( "Update groups" );

        public string Invalidate_Label => Translator.Translate( "Invalidate" );
        #endregion

        private void Init( ) {
            SubscribeCommands();
        }

        private void Bind() {
        }

        #region Commands

        public DelegateCommand ShowUpdateGroupsCommand { get; set; }
        public DelegateCommand ShowInvalidateCommand { get; set; }

        public void SubscribeCommands() {
            ShowUpdateGroupsCommand = new DelegateCommand(
                () => Navigate( typeof( UpdateGroupsView ).FullName ) );

            ShowInvalidateCommand = new DelegateCommand(
                () => Navigate( typeof(InvalidateView).FullName ) );
            RaisePropertyChanged( string.Empty ); // the view was bound before these were built: an empty name refreshes all its bindings
        }

        /// <summary>
        /// Navigation is requested before the flags change. A view name other than the two known
        /// ones still navigates but leaves both flags as they were.
        /// </summary>
        private void Navigate( string viewName ) {
            _RegionManager.RequestNavigate(
                MainRegionNames.SystemDataRegionNames.SystemDataMainRegion, viewName );

            if(viewName == typeof(UpdateGroupsView).FullName)
            {
                UpdateGroupsChecked = true;
                InvalidateChecked = false;
            }

            if(viewName == typeof(InvalidateView).FullName)
            {
                UpdateGroupsChecked = false;
                InvalidateChecked = true;
            }

        }
        #endregion

        #region Properties
        private bool _UpdateGroupsChecked;

        /// <summary>
        /// Bound to the update groups toggle; for the two known views, Navigate keeps it opposite
        /// to InvalidateChecked.
        /// </summary>
        public bool UpdateGroupsChecked {
            get => _UpdateGroupsChecked;
            set {
                _UpdateGroupsChecked = value;
                RaisePropertyChanged( () => UpdateGroupsChecked );
            }
        }
        private bool _InvalidateChecked;

        public bool InvalidateChecked
        {
            get => _InvalidateChecked;
            set
            {
                _InvalidateChecked = value;
                RaisePropertyChanged(() => InvalidateChecked);
            }
        }

        private IEventAggregator _EventAggregator;

        private IRegionManager _RegionManager;

        private readonly ISearchDataProvider _SearchDataProvider;

        #endregion
        #region Overrides

        /// <summary>
        /// Returning true lets Prism reuse this existing instance for every navigation to the view
        /// instead of creating a new one.
        /// </summary>
        public bool IsNavigationTarget( NavigationContext navigationContext ) {
            return true;
        }

        public void OnNavigatedFrom( NavigationContext navigationContext ) {
        }

        /// <summary>
        /// Runs on every arrival, so the commands are rebuilt each time and the page always resets
        /// to group updates, whatever subview was shown before.
        /// </summary>
        public void OnNavigatedTo( NavigationContext navigationContext ) {
            _EventAggregator.GetEvent<ViewChangedEvent>().Publish(
                new ViewChangedEvent { ViewName = typeof(SystemView).FullName } );
            Init();
            Bind();
            Navigate( typeof(UpdateGroupsView).FullName );
        }

        #endregion
    }
}
