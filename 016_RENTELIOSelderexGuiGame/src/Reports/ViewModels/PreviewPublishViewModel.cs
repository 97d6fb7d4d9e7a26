/*
 * Drives a report preview window. SetReport must be called first: it stores the report, clears
 * earlier state and shows Publish only if the report allows it. PreviewReport asks the reports
 * service to build the report data and keeps it in _CurrentReportData. PublishReport, after a
 * yes/no confirmation, publishes that stored data, so a preview has to come before a publish.
 * PreviewCreated and InfoText tell the view what has happened so far.
 */
using System;
using Prism.Commands;
using RENTELIO.Selderex.Client.Common.CommonTypes.ReportManager;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using Unity;
using System.Windows.Media.Imaging;
using RENTELIO.Selderex.Gui.Infrastructure.Contracts;


namespace RENTELIO.Selderex.Gui.Game.Reports.ViewModels
{
    public class PreviewPublishViewModel : ViewModelBase
    {
        private IUnityContainer _Container;
        private IGuiSetup _GuiSetup;
        private IReportsService _PrintService;
        private Report _CurrentReport;
        /// <summary>
        /// Filled only by PreviewReport; PublishReport sends exactly this object.
        /// </summary>
        private ReportData _CurrentReportData;
        private bool _PreviewCreated = false;
        private bool _ShowPublish = false;
        private String _InfoText = String.Empty;

        public PreviewPublishViewModel(IUnityContainer container,IGuiSetup guisetup, IReportsService printservice)
        {
            _Container = container;
            _GuiSetup = guisetup;
            _PrintService = printservice;

            PreviewCommand = new DelegateCommand(PreviewReport);
            PublishCommand = new DelegateCommand(PublishReport);
        }

        public DelegateCommand PreviewCommand { get; private set; }
        public DelegateCommand PublishCommand { get; private set; }

        public BitmapFrame Icon {
            get {
                return _GuiSetup.ApplicationIcon;
            }
        }

        public String Title
        {
            get
            {
                return Translator.Translate("Preview Report");
            }
        }

        public String InfoText
        {
            get
            {
                return _InfoText;
            }
            set
            {
                _InfoText = value;
                RaisePropertyChanged(() => InfoText);
            }
        }

        public String Preview_Title
        {
            get
            {
                return Translator.Translate("Preview");
            }
        }

        public String Publish_Title
        {
            get
            {
                return Translator.Translate("Publish");
            }
        }      

        public String Close_Title
        {
            get
            {
                return Translator.Translate("Close");
            }
        }

        /// <summary>
        /// Resetting PreviewCreated and InfoText keeps a previous report's state from showing for
        /// the new one.
        /// </summary>
        public void SetReport(Report report)
        {
            _CurrentReport = report;
            PreviewCreated = false;
            InfoText = String.Empty;
            // For example, a report whose CanPublish is false leaves the Publish button hidden for
            // this report.
            ShowPublish = report.CanPublish;
        }

        public void PreviewReport()
        {
            Call(() =>
            {
                InfoText = String.Empty;
                // The built data replaces any earlier preview's data.
                _CurrentReportData = _PrintService.CreateReport(_CurrentReport);

                return true;
            }, (x) =>
            {
                // Set only in the second delegate given to Call, after the build delegate has
                // returned.
                PreviewCreated = true;
            });
        }

        public void PublishReport()
        {
            var res = MessageBoxService.Confirm("Do you really want to publish the report?");
            // Any answer other than Yes leaves the report unpublished, and no message is shown.
            if (res == Infrastructure.Constants.YesNoCancelResult.Yes)
            {
                Call(() =>
                {
                    // Relies on PreviewReport having run for the current report.
                    _PrintService.PublishReport(_CurrentReportData);

                    return true;
                }, (x) =>
                {
                    InfoText = Translator.Translate("Report has been published.");
                });
            }
        }

        public bool PreviewCreated
        {
            get
            {
                return _PreviewCreated;
            }
            set
            {
                // The equality check skips notification when the value is unchanged. InfoText has
                // no such check and notifies on every assignment.
                if (_PreviewCreated == value) return;
                _PreviewCreated = value;
                RaisePropertyChanged(() => PreviewCreated);
            }
        }

        public bool ShowPublish
        {
            get
            {
                return _ShowPublish;
            }
            set
            {
                if (_ShowPublish == value) return;
                _ShowPublish = value;
                RaisePropertyChanged(() => ShowPublish);
            }
        }
    }
}
