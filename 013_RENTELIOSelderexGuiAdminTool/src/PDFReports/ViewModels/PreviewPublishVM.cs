/*
 * Lets a dialog preview generated report output for a group and then publish it. Init must be
 * called first: it stores the group id, the optional search criteria and the formats, and only
 * then creates the two commands. Preview asks the output service for a container, either for the
 * whole group or, when criteria are given, for partial output, and shows it. Publish later sends
 * that stored container, and publishing is enabled only after a preview of exactly one format.
 */
using Prism.Commands;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using RENTELIO.Selderex.Client.AdminTool.Contracts.Output;
using RENTELIO.Selderex.Client.AdminTool.Types.OutputFormat;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Server.Types.ClientService.Common;
using RENTELIO.Selderex.Types.Base;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Gui.AdminTool.PDFReports.ViewModels
{
    [ExcludeFromCodeCoverage(Justification = "No tests required")]
    public class PreviewPublishVM : DialogVMBase
    {
        private IOutputService _outputService;
        private List<OutputFormat> _currentFormats;
        GameSearchCriteria _SearchCriteria;
        private int _currentGroupId;
        /// <summary>
        /// Last previewed output. It is null until a preview succeeds, and publishing refuses to
        /// run without it.
        /// </summary>
        private ExportContainer _currentContainer;

        public PreviewPublishVM(IOutputService os)
        {
            _outputService = os;
        }

        public void Init(int groupId, GameSearchCriteria sc, List<OutputFormat> formats)
        {
            _currentFormats = formats;
            _currentGroupId = groupId;
            _SearchCriteria = sc;
            SubscribeCommands();
        }

        #region Literals

        public string Title
        {
            get { return Translator.Translate("Preview/Publish"); }
        }

        public string Preview_Title
        {
            get { return Translator.Translate("Preview"); }
        }

        public string Publish_Title
        {
            get { return Translator.Translate("Publish"); }
        }
     
        public string Close_Title
        {
            get { return Translator.Translate("Close"); }
        }

        #endregion

        #region Commands

        public DelegateCommand PreviewCommand { get; set; }
        public DelegateCommand PublishCommand { get; set; }

        #endregion

        #region

        void SubscribeCommands()
        {
            PreviewCommand = new DelegateCommand(PerformPreview);
            PublishCommand = new DelegateCommand(PerformPublish);
        }

        /// <summary>
        /// Sends the previewed container's data with the first format. Errors, including the
        /// missing-preview message, go to the exception box.
        /// </summary>
        void PerformPublish()
        {
            Call(() =>
            {
                if (_currentContainer == null)
                    throw new MessageException("You need to preview before publishing");

                _outputService.PublishPDF(_currentGroupId, _currentContainer.Data, _currentFormats.First());
                
                return true;
            },
                res =>
                {
                    MessageBoxService.ShowInformation("Report published");
                }, ex => { MessageBoxService.ShowException(ex); });
        }

        /// <summary>
        /// Example: formats [A, B] with no criteria call GetOutputByGroup(groupId, [A, B]). Formats
        /// [A] with criteria call GetPartialOutputByGroup(criteria, [A]). A null or empty list
        /// throws a message instead.
        /// </summary>
        void PerformPreview()
        {
            Call(() =>
            {
                if (_currentFormats == null || _currentFormats.Any() == false)
                    throw new MessageException("Missing format to preview");

                if (_currentFormats.Count > 1)
                {
                    if (_SearchCriteria == null)
                        return _outputService.GetOutputByGroup(_currentGroupId, _currentFormats);
                    return _outputService.GetPartialOutputByGroup(_SearchCriteria, _currentFormats);
                }

                return _currentContainer = _SearchCriteria != null
                    ? _outputService.GetPartialOutputByGroup(_SearchCriteria, _currentFormats.Take(1).ToList())
                    : _outputService.GetOutput(_currentGroupId, _currentFormats.First());

            },
                res =>
                {
                    if (res != null)
                    {
                        _currentContainer = res;
                        _currentContainer.Show();
                        // Two or more formats leave publishing off; PerformPublish sends a single
                        // format.
                        CanPublish = _currentFormats.Count < 2;
                    }

                });
        }

        #endregion

        private bool _CanPublish;

        public bool CanPublish
        {
            get { return _CanPublish; }
            set
            {
                _CanPublish = value;
                RaisePropertyChanged(() => CanPublish);
            }
        }

        /// <summary>
        /// Empty override: this dialog only previews and publishes, so there is nothing to save.
        /// </summary>
        protected override void performSave()
        {
        }
    }

}
