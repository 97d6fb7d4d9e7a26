/*
 * Holds two header texts for the popup, each raising PropertyChanged on every set so the bound
 * view updates. It resolves the region manager from the container but does no work on navigation;
 * IsNavigationTarget returning true makes Prism reuse the one instance.
 */
namespace RENTELIO.Selderex.Gui.ToI.Main.ViewModels
{
    using global::Prism.Mvvm;
    using global::Prism.Regions;
    using global::System.Windows;
    using global::Unity;

    public class PopupVM : RENTELIO.Selderex.Gui.Infrastructure.Base.ViewModelBase, INavigationAware
    {
        #region Constructors

        public PopupVM(IUnityContainer c)
        {
            _RegionManager = c.Resolve<IRegionManager>();
        }

        #endregion

        #region Properties

        private string _Header;

        public string Header
        {
            get => _Header;
            set
            {
                _Header = value;
                RaisePropertyChanged(() => Header);
            }
        }


        private string _Header2;

        /// <summary>
        /// A second header line, notified separately from Header.
        /// </summary>
        public string Header2
        {
            get => _Header2;
            set
            {
                _Header2 = value;
                RaisePropertyChanged(() => Header2);
            }
        }

        #endregion

        #region Fields

        private readonly IRegionManager _RegionManager;

        #endregion

        #region Methods

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
        }

        #endregion
    }
}
