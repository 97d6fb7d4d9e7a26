/*
 * Backs a screen that produces two reports for one group: a TOI shift report from the admin report
 * service and an analysis report from the output service. The group arrives through
 * SearchEntityEvent, which sets SelectedGroup, and both report commands refuse to run until one
 * has arrived. Commands and the subscription are built in OnNavigatedTo, not in the constructor,
 * so the view sees null commands until the first navigation. Entering the screen also shows the
 * entity search view with AutoSendGroup=True, and leaving it puts the default search and game list
 * views back.
 */
using RENTELIO.Selderex.Client.AdminTool.Types;
using RENTELIO.Selderex.Client.AdminTool.Types.OutputFormat;
using RENTELIO.Types.Infrastructure.Messages;
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using static RENTELIO.Base.Enums.OutputEnums;
using RENTELIO.Selderex.Client.AdminTool.Contracts.Output;
using RENTELIO.Selderex.Client.AdminTool.Contracts.ReportManager;
using RENTELIO.Selderex.Gui.AdminTool.Constants;
using RENTELIO.Selderex.Gui.AdminTool.Main.Views;
using RENTELIO.Selderex.Gui.AdminTool.PDFReports.Views;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Server.Types.ClientService.Common;
using RENTELIO.Selderex.Types.Base;
using Group = RENTELIO.Selderex.Client.AdminTool.Types.Group;
using NavigationParameters = Prism.Regions.NavigationParameters;

namespace RENTELIO.Selderex.Gui.AdminTool.Other.ViewModels
{
    public class OtherReportsVM : ViewModelBase, INavigationAware
    {
        #region Labels

        /// <summary>
        /// Label properties call Translator on every read, so each binding refresh returns the
        /// current translation.
        /// </summary>
        public string Header_Label => Translator.Translate("Selected games");

        public string TOIShift_Label => Translator.Translate("TOI Shift stats");

        public string AnalysisReport_Label => Translator.Translate("Analysis report");

        public string GetReport_Label => Translator.Translate("Get report");

        #endregion

        #region Properties

        private readonly IEventAggregator _eventAggregator;
        private readonly IAdminToolReportService _adminToolReportService;
        private IOutputService _OutputService;
        private IRegionManager _RegionManager;

        public DelegateCommand PerformCancelCommand { get; set; }
        public DelegateCommand GetShiftReportCommand { get; set; }
        public DelegateCommand GetAnalysisReportCommand { get; set; }

        private string _LoadingLabel;
        /// <summary>
        /// Setter raises PropertyChanged so the view updates.
        /// </summary>
        public string LoadingLabel { get { return _LoadingLabel; } set { _LoadingLabel = value; RaisePropertyChanged(() => LoadingLabel); } }

        private bool _CancelUpdate;
        /// <summary>
        /// Set to true by PerformCancelCommand; the setter notifies the view.
        /// </summary>
        public bool CancelUpdate { get { return _CancelUpdate; } set { _CancelUpdate = value; RaisePropertyChanged(() => CancelUpdate); } }

        private Group _SelectedGroup;
        /// <summary>
        /// Filled by PerformGetEntity from each SearchEntityEvent; both report commands read it.
        /// </summary>
        public Group SelectedGroup { get { return _SelectedGroup; } set { _SelectedGroup = value; RaisePropertyChanged(() => SelectedGroup); } }
        #endregion

        /// <summary>
        /// Only stores the services; commands stay null until OnNavigatedTo calls Bind.
        /// </summary>
        public OtherReportsVM(IEventAggregator eag, IAdminToolReportService ars, IRegionManager regionManager, IOutputService outputService)
        {
            _eventAggregator = eag;
            _adminToolReportService = ars;
            _RegionManager = regionManager;
            _OutputService = outputService;
        }

        /// <summary>
        /// Called on every navigation to this screen, so each visit replaces the SearchEntityEvent
        /// subscription.
        /// </summary>
        private void Bind()
        {
            SubscribeCommands();
            SubscribeEvents();
        }

        private void SubscribeCommands()
        {
            PerformCancelCommand = new DelegateCommand(Cancel);
            GetAnalysisReportCommand = new DelegateCommand(PerformGetAnalysisReport);
            GetShiftReportCommand = new DelegateCommand(PerformGetShiftReport);
            RaisePropertyChanged(string.Empty); // the view was bound before these were built: an empty name refreshes all its bindings
        }

        private void PerformGetShiftReport()
        {
            // Without a group there is nothing to report on, so the user is told and no service
            // call is made.
            if (SelectedGroup == null)
            {
                MessageBoxService.ShowInformation("No group is selected", null);
                return;
            }
            // The id is copied before Call, so the delegate uses the group selected when the
            // command ran.
            var groupId = SelectedGroup.Id;
            // The first delegate fetches the report, and the second shows the result it gets.
            Call(() =>
            {
                return _adminToolReportService.GetTOIShiftReport(groupId);
            }, res =>
            {
                res.Show();
            });
        }

        private void PerformGetAnalysisReport()
        {
            if (SelectedGroup == null)
            {
                MessageBoxService.ShowInformation("No group is selected", null);
                return;
            }
            var groupId = SelectedGroup.Id;
            Call(() =>
            {
                // Only groupId is captured; SelectedGroup.Name is read when the delegate runs.
                return _OutputService.GetAnalysisReport(groupId, SelectedGroup.Name);
            }, res =>
            {
                res.Show();
            });
        }

        private void Cancel()
        {
            CancelUpdate = true;
        }

        private void SubscribeEvents()
        {
            // Unsubscribing first keeps repeated navigations from stacking duplicate handlers, so
            // each event sets SelectedGroup once.
            _eventAggregator.GetEvent<SearchEntityEvent>().Unsubscribe(PerformGetEntity);
            // PublisherThread runs the handler synchronously on whatever thread publishes the
            // event.
            _eventAggregator.GetEvent<SearchEntityEvent>().Subscribe(PerformGetEntity, ThreadOption.PublisherThread);
        }

        private void PerformGetEntity(SearchEntityEvent obj)
        {
            SelectedGroup = obj.Group;
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            Bind();
            var p = new NavigationParameters();
            // true.ToString() yields "True", so the parameter reads AutoSendGroup=True.
            p.Add("AutoSendGroup", true.ToString());
            // NavigationParameters.ToString produces a query string, giving a target such as
            // "…EntitySearchView?AutoSendGroup=True".
            var url = typeof(EntitySearchView).FullName + p.ToString();
            var url2 = new System.Uri(url, System.UriKind.Relative);
            _RegionManager.RequestNavigate(MainRegionNames.Search, url2);
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning true lets Prism reuse the existing instance instead of creating a new view
            // model.
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            // Leaving the screen puts the default search and game list views back into their
            // regions.
            _RegionManager.RequestNavigate(MainRegionNames.Search, typeof(SearchView).FullName);
            _RegionManager.RequestNavigate(MainRegionNames.GameList, typeof(GameListView).FullName);
        }
    }
}
