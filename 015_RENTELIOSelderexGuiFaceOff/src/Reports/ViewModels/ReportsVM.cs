/*
 * Dialog view model that lists the reports the user can create and creates one on request. The
 * constructor resolves the face-off service, builds the command and fills the list at once. With
 * possession enabled, the list starts with all possession reports. The first face-off report is
 * always appended after them. The OK button is labelled Close, and saving does nothing.
 */
using System.Collections.Generic;
using System.Linq;
using Prism.Commands;
using RENTELIO.Selderex.Client.Common;
using RENTELIO.Selderex.Client.Common.CommonTypes.ReportManager;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.FaceOff.Contracts.DuringGame;
using RENTELIO.Selderex.Gui.Common.Reports;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using Unity;

namespace RENTELIO.Selderex.Gui.FaceOff.Reports.ViewModels
{
    public class ReportsVM : DialogVMBase
    {
        #region PRIVATE MEMBERS

        private IUnityContainer _Container;

        private IReportsService _ReportService;

        private IFaceOffService _FaceOffService;

        private List<Report> _AllReports;

        #endregion

        #region CONSTRUCTOR
        public ReportsVM(
            IReportsService rs,
            IUnityContainer cont
            )
        {
            _Container = cont;

            _ReportService = rs;

            // Resolved before PerformInit runs, because PerformInit reads UsePossession from this
            // service.
            _FaceOffService =
                cont.Resolve<IFaceOffService>();

            CreateReportCommand =
                new DelegateCommand<int?>(createReport);

            PerformInit();
        }
        #endregion

        #region PROPERTIES

        public DelegateCommand<int?> CreateReportCommand { get; private set; }

        #endregion

        #region INTERFACE IMPLEMENTATIONS

        #endregion

        #region REGION LABELS

        public override string OK_Label
        {
            get { return Translator.Translate("Close"); }
        }

        public string Header_Label
        {
            get { return Translator.Translate("Reports"); }
        }

        public string FaceoffReports_Label
        {
            get { return Translator.Translate("Face-off Reports"); }
        }
        #endregion

        #region PUBLIC METHODS

        public List<Report> AllReports
        {
            get
            {
                return _AllReports;
            }
            set
            {
                if (_AllReports == value) return;
                _AllReports = value;
                RaisePropertyChanged(() => AllReports);
            }
        }

        #endregion

        #region METHODS
        public void PerformInit()
        {
            AllReports =
                new List<Report>();

            if (_FaceOffService.UsePossession)
            {
                // Replaces the empty list with the service's list; the face-off report below is
                // then added to that returned list.
                AllReports =
                    _ReportService.
                    GetAvailableReports(
                        ReportType.Possession);
            }

            var winstrats =
                _ReportService.
                GetAvailableReports(
                    ReportType.FaceOff);

            // FirstOrDefault yields null when no face-off report is available, and that null is
            // still added to the list.
            AllReports.
                Add(winstrats.FirstOrDefault());

            // Add on a List raises no notification, and the setter's equality guard skips an
            // unchanged reference, so the change is raised explicitly here.
            RaisePropertyChanged(
                () => AllReports);
        }

        #endregion

        #region EVENT HANDLERS

        // Creates the report with the given id.
        private void createReport(int? reportid)
        {
            // The id from the command parameter, which may be null, is passed with the container
            // to the CreateReport extension.
            reportid.CreateReport(_Container);
        }

        /// <summary>
        /// Empty body; the dialog has nothing to save.
        /// </summary>
        protected override void performSave()
        {
            ;
        }

        #endregion
    }
}
