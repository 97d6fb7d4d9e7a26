/*
 * Drives the report preview screen: when a group is chosen in the entity search it loads that
 * group's output formats, keeps them as a deduplicated ReportsList, and exposes only the formats
 * of the selected tab group. Commands switch tabs and open the preview/publish dialog for either
 * the selected format or every format in the current tab, with optional round or date criteria.
 * Navigating in recreates the commands, replaces the event subscription and resets to the player
 * statistics tab; leaving restores the default search and game list views. The output service
 * cache is cleared on each reset and again on leave.
 */
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using System;
using System.Collections.Generic;
using System.Linq;
using static RENTELIO.Base.Enums.OutputEnums;
using RENTELIO.Selderex.Client.AdminTool.Contracts.Output;
using RENTELIO.Selderex.Client.AdminTool.Contracts.StatEntityData;
using RENTELIO.Selderex.Client.AdminTool.Types.OutputFormat;
using RENTELIO.Selderex.Gui.AdminTool.Constants;
using RENTELIO.Selderex.Gui.AdminTool.PDFReports.Views;
using RENTELIO.Selderex.Gui.AdminTool.Utility;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Server.Types.ClientService.Common;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Gui.AdminTool.PDFReports.ViewModels
{
    /// <summary>
    /// List of output formats where each FormatId appears once, with a per-group indexer.
    /// </summary>
    public class ReportsList : List<OutputFormat>
    {
        public ReportsList(List<OutputFormat> list)
        {
            foreach (var item in list)
            {
                // Any checks only the items kept so far, so the first of each FormatId wins: ids
                // 3, 5, 3 keep the first 3 and the 5.
                if (!this.Any(y => y.FormatId == item.FormatId))
                {
                    Add(item);
                }
            }
        }

        /// <summary>
        /// Builds a new filtered list on every read, so callers never change the stored list
        /// through it.
        /// </summary>
        public List<OutputFormat> this[OutputFormatGroupEnums.AdminTool e] => this.Where(x => x.GroupEnum == e).ToList();
    }

    public class ReportsVM : ViewModelBase, INavigationAware
    {
        #region Properties

        private readonly IStatEntityDataService _statEntityDataService;
        private readonly IEventAggregator _eventAggregator;
        private readonly IRegionManager _regionManager;
        private readonly IOutputService _outputService;
        private readonly IAdminToolDialogService _adminToolDialogService;

        public override bool KeepAlive => false;

        /// <summary>
        /// Raised by Bind and PerformSetReports with the group that has just become current.
        /// </summary>
        public event EventHandler<TabChangedArgs> TabChangedEvent;
        private void FireTabChanged(OutputFormatGroupEnums.AdminTool e)
        {
            TabChangedEvent?.Invoke(this, new TabChangedArgs { Enum = e });
        }

        /// <summary>
        /// Null until the first SearchEntityEvent; both preview commands throw MessageException
        /// while it is null.
        /// </summary>
        private int? _CurrenGroupId;

        #region Labels

        public string Label_UseFilter => Translator.Translate("Använd datafilter");

        public string Label_From => Translator.Translate("Från");

        public string Label_To => Translator.Translate("Till");

        public string Label_Round => Translator.Translate("Omgång");

        public string Label_Date => Translator.Translate("Datum");

        public string PlayerStatistics_Label => Translator.Translate("Playerstatistics");

        public string TeamStatistics_Label => Translator.Translate("Teamstatistics");

        public string PlayersByTeam_Label => Translator.Translate("Players By Team");

        public string TeamRoster_Label => Translator.Translate("Team Roster");

        public string ScheduleAndResults_Label => Translator.Translate("Schedule And Results");

        public string ReportName_Label => Translator.Translate("Report");

        public string PreviewAll_Label => Translator.Translate("Show all reports");

        #endregion Labels

        /// <summary>
        /// Holds the formats of every group; OutputList exposes only the CurrentType slice.
        /// </summary>
        private ReportsList _OutputList;

        private OutputFormatGroupEnums.AdminTool _CurrentType;

        private OutputFormat _SelectedItem;

        /// <summary>
        /// Non-null only while UseDataFilter is on, and passed as-is to the preview dialog.
        /// </summary>
        private GameSearchCriteria _SearchCriteria;

        private bool _UseDataFilter;

        #endregion Properties

        public class TabChangedArgs : EventArgs
        {
            public OutputFormatGroupEnums.AdminTool Enum { get; set; }
        }

        public ReportsVM(IStatEntityDataService seds, IEventAggregator eag, IRegionManager region, IOutputService os, IAdminToolDialogService atds)
        {
            this._statEntityDataService = seds;
            this._eventAggregator = eag;
            this._regionManager = region;
            this._outputService = os;
            this._adminToolDialogService = atds;
        }

        #region Initialization

        /// <summary>
        /// Runs on every OnNavigatedTo, so each navigation recreates the commands and replaces the
        /// SearchEntityEvent subscription.
        /// </summary>
        private void Init()
        {
            SubscribeCommands();
            SubscribeEvents();
        }

        /// <summary>
        /// Resets to the player statistics tab and clears the output cache; runs on navigation and
        /// after each group's formats load.
        /// </summary>
        private void Bind()
        {
            CurrentType = OutputFormatGroupEnums.AdminTool.PlayerStatistics;
            FireTabChanged(CurrentType);
            _outputService.ClearCache();
        }

        private void SubscribeEvents()
        {
            _eventAggregator.GetEvent<SearchEntityEvent>().Unsubscribe(PerformGetEntity);
            _eventAggregator.GetEvent<SearchEntityEvent>().Subscribe(PerformGetEntity, ThreadOption.PublisherThread);
        }

        private void PerformGetEntity(SearchEntityEvent obj)
        {
            // The id is stored before the formats request, so later previews use this group.
            _CurrenGroupId = obj.Group.Id;
            Call(() => _statEntityDataService.GetOutputFormats(obj.Group.Id), res =>
            {
                // The OutputList setter wraps the result in a ReportsList, and Bind then resets
                // the tab to player statistics.
                OutputList = res;
                Bind();
            });
        }

        private void SubscribeCommands()
        {
            // The parameter is nullable, so a missing command parameter arrives as null and
            // PerformSetReports ignores it.
            ShowReportsCommand = new DelegateCommand<OutputFormatGroupEnums.AdminTool?>(PerformSetReports);
            PreviewReportCommand = new DelegateCommand(PerformPreviewReport);
            PreviewGroupCommand = new DelegateCommand(PerformPreviewGroup);
            // Raising PropertyChanged with an empty name makes WPF refresh every binding, so the
            // new command instances are picked up.
            RaisePropertyChanged(string.Empty); // the view was bound before these were built: an empty name refreshes all its bindings
        }

        private void PerformPreviewGroup()
        {
            // No formats loaded yet means nothing to preview, so it returns silently.
            if (_OutputList == null)
            {
                return;
            }
            if (!_CurrenGroupId.HasValue)
            {
                throw new MessageException("Missing GroupId");
            }

            if (SearchCriteria != null)
            {
                // The criteria object is changed in place, so the dialog and the bound filter
                // fields see the same group id.
                SearchCriteria.GroupId = _CurrenGroupId.Value;

                // A round range of 0 to 0 means no round filter: From 0 and To 0 become null,
                // while From 0 and To 5 stay as they are.
                if (SearchCriteria.RoundNumberFrom == SearchCriteria.RoundNumberTo && SearchCriteria.RoundNumberFrom == 0)
                {
                    SearchCriteria.RoundNumberFrom = null;
                    SearchCriteria.RoundNumberTo = null;
                }
            }
            // Passes every format of the current tab to the dialog.
            _adminToolDialogService.ShowPreviewPublishDialog(_CurrenGroupId.Value, SearchCriteria, _OutputList[_CurrentType]);
        }

        private void PerformPreviewReport()
        {
            if (SelectedItem == null)
            {
                return;
            }
            // Same group and criteria rules as PerformPreviewGroup.
            if (!_CurrenGroupId.HasValue)
            {
                throw new MessageException("Missing GroupId");
            }

            if (SearchCriteria != null)
            {
                SearchCriteria.GroupId = _CurrenGroupId.Value;

                if (SearchCriteria.RoundNumberFrom == SearchCriteria.RoundNumberTo && SearchCriteria.RoundNumberFrom == 0)
                {
                    SearchCriteria.RoundNumberFrom = null;
                    SearchCriteria.RoundNumberTo = null;
                }
            }
            // The single selected format is wrapped in a list so the same dialog serves one report
            // or a whole tab.
            var formats = new List<OutputFormat>();
            formats.Add(SelectedItem);

            _adminToolDialogService.ShowPreviewPublishDialog(_CurrenGroupId.Value, SearchCriteria, formats);
        }

        private void PerformSetReports(OutputFormatGroupEnums.AdminTool? obj)
        {
            if (!obj.HasValue)
            {
                return;
            }
            // The tab change goes to listeners, and OutputList is re-raised because its getter
            // depends on CurrentType.
            CurrentType = obj.Value;
            FireTabChanged(CurrentType);
            RaisePropertyChanged(() => OutputList);
        }

        #endregion

        #region Properties INPC

        public DelegateCommand<OutputFormatGroupEnums.AdminTool?> ShowReportsCommand { get; set; }

        public DelegateCommand PreviewReportCommand { get; set; }

        public DelegateCommand PreviewGroupCommand { get; set; }

        public List<OutputFormat> OutputList
        {
            // Returns null before any formats are loaded; otherwise it returns a fresh list of the
            // current tab's formats on each read.
            get { return _OutputList == null ? default : _OutputList[CurrentType]; }
            set
            {
                // Deduplicates the incoming list by FormatId before storing it.
                _OutputList = new ReportsList(value);
                RaisePropertyChanged(() => OutputList);
            }
        }

        public OutputFormatGroupEnums.AdminTool CurrentType
        {
            get { return _CurrentType; }
            set { _CurrentType = value; RaisePropertyChanged(() => CurrentType); }
        }

        public OutputFormat SelectedItem
        {
            get { return _SelectedItem; }
            set { _SelectedItem = value; RaisePropertyChanged(() => SelectedItem); }
        }

        public GameSearchCriteria SearchCriteria
        {
            get { return _SearchCriteria; }
            set { _SearchCriteria = value; RaisePropertyChanged(() => SearchCriteria); }
        }

        public bool UseDataFilter
        {
            get { return _UseDataFilter; }
            set
            {
                _UseDataFilter = value;
                // Turning the filter on starts from empty criteria; turning it off discards them,
                // so previews pass null criteria.
                if (value)
                {
                    SearchCriteria = new GameSearchCriteria();
                }
                else
                {
                    SearchCriteria = null;
                }
                RaisePropertyChanged(() => UseDataFilter);
            }
        }

        /// <summary>
        /// These depend only on CurrentType, whose setter does not notify them, so OnNavigatedTo
        /// raises them explicitly.
        /// </summary>
        public bool PlayerStatisticsChecked => CurrentType == OutputFormatGroupEnums.AdminTool.PlayerStatistics;
        public bool TeamStatisticsChecked => CurrentType == OutputFormatGroupEnums.AdminTool.TeamStatistics;
        public bool TeamRosterChecked => CurrentType == OutputFormatGroupEnums.AdminTool.TeamRoster;
        public bool PlayersByTeamChecked => CurrentType == OutputFormatGroupEnums.AdminTool.PlayersByTeam;
        public bool ScheduleAndResultsChecked => CurrentType == OutputFormatGroupEnums.AdminTool.ScheduleAndResults;

        #endregion

        #region INavigationAware

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Init runs first so the commands and subscription exist before Bind resets the tab
            // and cache.
            Init();
            Bind();
            RaisePropertyChanged(() => PlayerStatisticsChecked);
            RaisePropertyChanged(() => TeamStatisticsChecked);
            RaisePropertyChanged(() => PlayersByTeamChecked);
            RaisePropertyChanged(() => TeamRosterChecked);
            RaisePropertyChanged(() => ScheduleAndResultsChecked);
            RaisePropertyChanged(() => OutputList);

            // Shows the entity search in the Search region, and its group selection comes back as
            // SearchEntityEvent.
            _regionManager.RequestNavigate(MainRegionNames.Search, typeof(EntitySearchView).FullName);
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning true lets Prism reuse this instance for every navigation to the screen.
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            // Restores the default search and game list views and drops cached output before
            // leaving.
            _regionManager.RequestNavigate(MainRegionNames.Search, typeof(Main.Views.SearchView).FullName);
            _regionManager.RequestNavigate(MainRegionNames.GameList, typeof(Main.Views.GameListView).FullName);
            _outputService.ClearCache();
        }

        #endregion
    }
}
