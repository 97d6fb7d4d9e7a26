/*
 * Dialog view model that previews a report and can then publish it. SetReport must be called
 * first: it stores the report, clears the preview flag and info text, and offers publishing only
 * when the report allows it. PreviewReport asks the reports service to create the report and keeps
 * the returned data. After the user answers yes to a confirmation prompt, PublishReport sends that
 * kept data back to the service and reports success in InfoText. All labels come from the
 * translator.
 */
using System;
using System.Windows;
using Prism.Commands;
using Prism.Events;
using RENTELIO.Selderex.Client.Common.CommonTypes.ReportManager;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Gui.Infrastructure.Base;

namespace RENTELIO.Selderex.Gui.Common.Impl.Reports.ViewModels
{
    public class PreviewPublishVM : DialogVMBase
    {
        private IReportsService _ReportsService;
        private Report _CurrentReport = null;
        /// <summary>
        /// Data returned by the latest preview, which PublishReport sends; it stays null until
        /// PreviewReport has succeeded once.
        /// </summary>
        private ReportData _CurrentReportData = null;
        private bool _PreviewCreated = false;
        private bool _ShowPublish = false;
        private string _InfoText = string.Empty;

        public DelegateCommand PreviewCommand { get; private set; }
        public DelegateCommand PublishCommand { get; private set; }

        public PreviewPublishVM(IReportsService rs)
        {
            _ReportsService = rs;

            PreviewCommand = new DelegateCommand(this.PreviewReport);
            PublishCommand = new DelegateCommand(this.PublishReport);
        }

        public String Title
        {
            get { return Translator.Translate("Preview Report"); }
        }
        /// <summary>
        /// Unlike the boolean properties, this setter raises a change notification even when the
        /// text is unchanged.
        /// </summary>
        public string InfoText
        {
            get => _InfoText;
            set
            {
                _InfoText = value;
                RaisePropertyChanged(() => InfoText);
            }
        }

        public String Preview_Title
        {
            get { return Translator.Translate("Preview"); }
        }
        public String Publish_Title
        {
            get { return Translator.Translate("Publish"); }
        }

        public override string OK_Label
        {
            get { return Translator.Translate("Close"); }
        }

        public void SetReport(Report report)
        {
            this._CurrentReport = report;
            this.PreviewCreated = false;
            this.InfoText = String.Empty;
            this.ShowPublish = report.CanPublish;
        }

        public void PreviewReport()
        {
            Call(() =>
            {
                this.InfoText = string.Empty;
                // The returned data is kept for PublishReport, and PreviewCreated is set only in
                // the second delegate, after this work has returned.
                this._CurrentReportData = this._ReportsService.CreateReport(this._CurrentReport);
                return true;

            }, (x) => { this.PreviewCreated = true; });
        }

        public void PublishReport()
        {
            // Any answer other than Yes, including Cancel, leaves the report unpublished and
            // InfoText unchanged.
            if (MessageBoxService.Confirm("Do you really want to publish the report?") == RENTELIO.Selderex.Gui.Infrastructure.Constants.YesNoCancelResult.Yes)
            {
                Call(() =>
                {
                    this._ReportsService.PublishReport(this._CurrentReportData);
                    return true;

                }, (x) =>
                    {
                        this.InfoText = Translator.Translate("Report has been published.");
                    });
            }
        }

        public bool PreviewCreated
        {
            get { return this._PreviewCreated; }
            set
            {
                if (_PreviewCreated == value) { return; }
                _PreviewCreated = value;
                RaisePropertyChanged(() => PreviewCreated);
            }
        }
        public bool ShowPublish
        {
            get { return _ShowPublish; }
            set
            {
                if (this._ShowPublish == value) { return; }
                this._ShowPublish = value;
                RaisePropertyChanged(() => ShowPublish);
            }
        }

        protected override void performSave()
        {
        }
    }
}
