/*
 * Lists the available reports in four groups: before game, during game, after game and other. Each
 * group is loaded from the reports service once, when the view model is built. A report is started
 * through CreateReportCommand, which takes a nullable report id and passes it, with the container,
 * to the CreateReport extension. Each list property replaces the whole list and notifies the view
 * on every set.
 */
using System.Collections.Generic;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using Unity;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.CommonTypes.ReportManager;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common;
using RENTELIO.Selderex.Gui.Common.Reports;
using Prism.Commands;


namespace RENTELIO.Selderex.Gui.Game.Reports.ViewModels
{
    public class ReportsMainVM : ViewModelBase
    {

        private IUnityContainer _Container;
        private IReportsService _ReportsService;

        public List<Report> _BeforeGameReports;
        private List<Report> _DuringGameReports;
        private List<Report> _AfterGameReports;
        private List<Report> _OtherReports;


        public ReportsMainVM(IUnityContainer container, IReportsService rs)
        {
            _Container = container;
            _ReportsService = rs;

            // bind runs inside Call from the constructor only, so the lists are not reloaded
            // later.
            Call(() => { bind(); });

            // The parameter is nullable so a binding can pass an id that is absent.
            CreateReportCommand = new DelegateCommand<int?>(createReport);
        }

        public DelegateCommand<int?> CreateReportCommand { get; private set; }

        private void bind()
        {
            BeforeGameReports = _ReportsService.GetAvailableReports(ReportType.BeforeGame);
            DuringGameReports = _ReportsService.GetAvailableReports(ReportType.DuringGame);
            AfterGameReports = _ReportsService.GetAvailableReports(ReportType.AfterGame);

            OtherReports = _ReportsService.GetAvailableReports(ReportType.Other);
        }


        private void createReport(int? reportid)
        {
            // The id and the container are both handed to the CreateReport extension, which builds
            // the report.
            reportid.CreateReport(_Container);
        }




        /// <summary>
        /// Each set replaces the list and raises a notification even if the same list is assigned
        /// again.
        /// </summary>
        public List<Report> BeforeGameReports
        {
            get
            {
                return _BeforeGameReports;
            }
            set
            {
                _BeforeGameReports = value;
                RaisePropertyChanged(() => BeforeGameReports);
            }
        }

        public List<Report> DuringGameReports
        {
            get
            {
                return _DuringGameReports;
            }
            set
            {
                _DuringGameReports = value;
                RaisePropertyChanged(() => DuringGameReports);
            }
        }

        public List<Report> AfterGameReports
        {
            get
            {
                return _AfterGameReports;
            }
            set
            {
                _AfterGameReports = value;
                RaisePropertyChanged(() => AfterGameReports);
            }
        }

        public List<Report> OtherReports
        {
            get
            {
                return _OtherReports;
            }
            set
            {
                _OtherReports = value;
                RaisePropertyChanged(() => OtherReports);
            }
        }
    }
}
