/*
 * View model for the reports dialog. It loads the available time-on-ice reports from
 * IReportsService into AllReports and exposes CreateReportCommand, which passes a report id and
 * the Unity container to the CreateReport extension on int?. Saving does nothing; the dialog only
 * offers a Close button.
 */
using Prism.Commands;
using System.Collections.Generic;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.CommonTypes.ReportManager;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Gui.Common.Reports;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using Unity;

namespace RENTELIO.Selderex.Gui.ToI.Reports.ViewModels
{
    public class ReportsVM : DialogVMBase
    {
        private IUnityContainer _Container;
        private IReportsService _ReportService;

        private List<Report> _AllReports;

        public ReportsVM(IReportsService rs, IUnityContainer cont)
        {
            _Container = cont;

            _ReportService = rs;

            // The command parameter is a nullable int, so a binding that passes no id still
            // reaches createReport.
            CreateReportCommand = new DelegateCommand<int?>(createReport);

            // ToIDialogService.ShowReports calls PerformInit again, so the list is loaded here and
            // again before the dialog opens.
            PerformInit();
        }

        public DelegateCommand<int?> CreateReportCommand { get; private set; }
        public override string OK_Label { get { return Translator.Translate("Close"); } }

        public string Header_Label { get { return Translator.Translate("Reports"); } }
        public string TimeOnIceReports_Label { get { return Translator.Translate("Time On Ice Reports"); } }

        public void PerformInit()
        {
            // load available reports
            AllReports = new List<Report>();
            // Replaces the empty list assigned just above; ReportType.TimeOnIce asks for the
            // time-on-ice reports.
            AllReports = _ReportService.GetAvailableReports(ReportType.TimeOnIce);
            // The setter skips notification when the service returns the same list instance, so
            // this raise makes sure bindings refresh anyway.
            RaisePropertyChanged(() => AllReports);
        }

        private void createReport(int? reportid)
        {
            // The id is passed on as is, possibly null, together with the container.
            reportid.CreateReport(_Container);
        }
        #region SAVE
        /// <summary>
        /// Nothing to persist; OK only closes the dialog.
        /// </summary>
        protected override void performSave()
        {
        }
        #endregion SAVE

        public List<Report> AllReports
        {
            get { return _AllReports; }
            set
            {
                // Reference comparison: assigning the same list instance raises no notification.
                if (_AllReports == value) { return; }
                _AllReports = value;
                RaisePropertyChanged(() => AllReports);
            }
        }
    }
}
