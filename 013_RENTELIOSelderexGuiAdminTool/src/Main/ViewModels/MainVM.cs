/*
 * Acts as the view model of the main shell: each time it is navigated to, it asks the region
 * manager to fill the Menu, Search and GameList regions with their views, then calls Bind.
 * Returning true from IsNavigationTarget lets Prism reuse this instance for later navigations
 * instead of creating a new one.
 */
using Prism.Events;
using Prism.Regions;
using RENTELIO.Selderex.Client.AdminTool.Contracts.StatEntityData;
using RENTELIO.Selderex.Gui.AdminTool.Constants;
using RENTELIO.Selderex.Gui.AdminTool.Main.Views;
using RENTELIO.Selderex.Gui.Infrastructure.Base;

namespace RENTELIO.Selderex.Gui.AdminTool.Main.ViewModels
{
    public class MainVM : ViewModelBase, INavigationAware
    {
        private readonly IRegionManager _RegionManager;
        private readonly IEventAggregator _EventAggregator;
        private IStatEntityDataService _StatEntityDataService;
        public MainVM(IRegionManager rm, IEventAggregator eag, IStatEntityDataService sds)
        {
            _RegionManager = rm;
            _EventAggregator = eag;
            _StatEntityDataService = sds;
        }

        private void Bind()
        {
          
        }

        public string Expander_Tooltip => Translator.Translate("Show Searchresults");

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Views are requested by their type's full name, so each view must be registered for
            // navigation under that same name.
            _RegionManager.RequestNavigate(MainRegionNames.Menu, typeof(MenuView).FullName);
            _RegionManager.RequestNavigate(MainRegionNames.Search, typeof(SearchView).FullName);
            _RegionManager.RequestNavigate(MainRegionNames.GameList, typeof(GameListView).FullName);
            Bind();
        }
    }
}
