/*
 * Backs a close-only dialog that lists the shot reports offered by the report service and creates
 * the one the user picks. PerformInit must run before the list is shown, because AllReports stays
 * null until then. The create command passes the chosen report id, together with the Unity
 * container, to the CreateReport extension. The dialog saves nothing, so performSave is empty and
 * the OK button is labelled Close.
 */
using Prism.Commands;
using System.Collections.Generic;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Gui.Common.Reports;
using RENTELIO.Selderex.Client.Common.CommonTypes.ReportManager;
using Unity;

namespace RENTELIO.Selderex.Gui.Shots.Reports.ViewModels
{
    public class ReportsVM : DialogVMBase
    {
        private readonly IUnityContainer _Container;
        private readonly IReportsService _ReportService;

        public ReportsVM(IUnityContainer c, IReportsService rs)
        {
            _Container = c;
            _ReportService = rs;

            // The parameter is int? because Prism's DelegateCommand<T> rejects non-nullable value
            // types as T.
            CreateReportCommand = new DelegateCommand<int?>(createReport);
        }

        public DelegateCommand<int?> CreateReportCommand
        {
            get;
            private set;
        }
        public override string OK_Label
        {
            get
            {
                return Translator.Translate("Close");
            }
        }
        public string Header_Label
        {
            get
            {
                return Translator.Translate("Reports");
            }
        }
        public string ShotReports_Label
        {
            get
            {
                return Translator.Translate("Shot Reports");
            }
        }

        public void PerformInit()
        {
            AllReports = _ReportService.GetAvailableReports(ReportType.Shots);
        }

        private void createReport(int? reportid)
        {
            reportid.CreateReport(_Container);
        }

        #region AllReports

        /// <summary>
        /// The the value of the property <see cref="AllReports"/>
        /// </summary>
        private List<Report> _AllReports;
        /// <summary> 
        /// Gets or sets AllReports. 
        /// </summary>
        public List<Report> AllReports
        {
            get
            {
                return _AllReports;
            }
            set
            {
                // This is a reference comparison. Assigning the same list instance raises no
                // notification, so a list changed in place won't refresh the bindings.
                if (_AllReports == value)
                {
                    return;
                }
                _AllReports = value;
                RaisePropertyChanged(() => AllReports);
            }
        }
        #endregion

        /// <summary>
        /// Left empty on purpose: the dialog only displays reports and starts them, with nothing to
        /// persist.
        /// </summary>
        protected override void performSave()
        {
            
        }
    }
}
