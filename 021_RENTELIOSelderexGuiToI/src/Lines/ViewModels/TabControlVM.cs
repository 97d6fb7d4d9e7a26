/*
 * Drives the tab strip that switches the tab content region between the lines, position and jersey
 * views. On navigation it builds NavigateCommand and selects TeamLinesView. Each later selection
 * asks the region manager to navigate and sets the three selected flags so that at most one is
 * true. It also records the view name, so choosing the current tab again does nothing.
 */
using Prism.Events;
using Prism.Regions;
using Unity;
using RENTELIO.Selderex.Client.ToI.Contracts.DuringGame;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.Utility;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Gui.ToI.Base;
using RENTELIO.Selderex.Gui.Infrastructure.Events;
using RENTELIO.Selderex.Gui.ToI.Constants;
using Prism.Commands;

namespace RENTELIO.Selderex.Gui.ToI.Lines.ViewModels
{
    /// <summary>
    /// View model for line navigation views. Handles selection
    /// </summary>
    public class TabControlVM : ToIVMBase, IRegionMemberLifetime
    {
        /// <summary>
        /// False lets the region drop this view model once it is navigated away from.
        /// </summary>
        public bool KeepAlive => false;

        private readonly IUnityContainer _Container;

        private readonly ITimeOnIceService _TimeOnIceService;
        
        private void PerformInit()
        {
            subscribeCommands();


        }

        public TabControlVM(IUnityContainer c)
        {
            _Container = c;
            _TimeOnIceService = _Container.Resolve<ITimeOnIceService>();
            
        }

 
        public string ByLine_Label => Translator.Translate("By Line");
        public string ByPosition_Label => Translator.Translate("By Position");

        public string ByNumbers_Label => Translator.Translate("By Jerseys");


        public DelegateCommand<string> NavigateCommand { get; set; }

        /// <summary>
        /// Name of the last requested view; it is null until the first selection, so the initial
        /// TeamLinesView request always goes through.
        /// </summary>
        private string SelectedView;

        private void subscribeCommands()
        {
            NavigateCommand = new DelegateCommand<string>(performSelectTab);
            RaisePropertyChanged(string.Empty); // the view was bound before these were built: an empty name refreshes all its bindings

        }

        private void performSelectTab(string obj)
        {
            // A repeated name is skipped before any navigation is requested, so the region is not
            // asked to navigate to the view it already shows.
            if (SelectedView==obj) { return; }

            RegionManager.RequestNavigate(RegionNamesMainContent.TabRegionContent, obj);
            updateSelected(obj);
            SelectedView = obj;
        }

        /// <summary>
        /// Any name other than the three known views clears all three flags.
        /// </summary>
        private void updateSelected(string target)
        {
            ByPositionSelected = "ByPositionView" == target;
            ByLineSelected = "TeamLinesView" == target;
            ByNumbersSelected = "ByNumbersView" == target;

        }

        #region props

        /// <summary>
        /// Read from the time-on-ice service on every access.
        /// </summary>
        public Team Team => _TimeOnIceService.Team;


        private bool _ByLineSelected;
        private bool _ByPositionSelected;
        private bool _ByNumbersSelected;

        public bool ByLineSelected
        {
            get { return _ByLineSelected; }
            set {
                _ByLineSelected = value;
                RaisePropertyChanged(() => ByLineSelected);
            }
        }
        public bool ByPositionSelected
        {
            get { return _ByPositionSelected; }
            set {
                _ByPositionSelected = value;
                RaisePropertyChanged(() => ByPositionSelected);
            }
        }
        public bool ByNumbersSelected
        {
            get { return _ByNumbersSelected; }
            set {
                _ByNumbersSelected = value;
                RaisePropertyChanged(() => ByNumbersSelected);
            }
        }

        #endregion









        /// <summary>
        /// Returning true lets the region reuse this instance for any navigation to the view.
        /// </summary>
        public override bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        /// <summary>
        /// The command must exist before the first tab is selected; TeamLinesView then opens as the
        /// default tab.
        /// </summary>
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            PerformInit();

            performSelectTab("TeamLinesView");

        }
    }
}
