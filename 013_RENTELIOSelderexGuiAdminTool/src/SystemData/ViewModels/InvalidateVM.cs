/*
 * Lets a user collect XSL files from the service's list into a selection and invalidate them in
 * one call. AddCommand adds a file unless it is null or its Id is already selected;
 * InvalidateXSLFiles sends the selected Ids to the service and, when anything was sent, resets the
 * selection and shows an information message. Both commands are created on each navigation, so
 * they are null until the view is first navigated to.
 */
using Prism.Commands;
using Prism.Regions;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using RENTELIO.Selderex.Client.AdminTool.Contracts.Update;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Types.Base;

namespace RENTELIO.Selderex.Gui.AdminTool.SystemData.ViewModels
{
    public class InvalidateVM : ViewModelBase, INavigationAware
    {
        private IXSLService _XslService;

        public InvalidateVM(IXSLService xsl)
        {
            _XslService = xsl;
            SelectedXslFilesList = new ObservableCollection<IdName>();
        }

        public string XSLFiles_Label => Translator.Translate("XSL Files");
        public string SelectedXSLFiles_Label => Translator.Translate("XSL Files to update");
        public string Invalidate_Label => Translator.Translate("Invalidate XSL Files");

        /// <summary>
        /// Raising the change for both properties lets bindings made before navigation pick up the
        /// new command objects.
        /// </summary>
        public void SubscribeCommands()
        {
            InvalidateXSLFiles = new DelegateCommand(PerformInvalidate);
            AddCommand = new DelegateCommand<IdName>(PerformAdd);
            RaisePropertyChanged(() => InvalidateXSLFiles);
            RaisePropertyChanged(() => AddCommand);
        }

        /// <summary>
        /// Duplicates are found by Id, not by reference: adding two items that both have Id 5 keeps
        /// only the first.
        /// </summary>
        private void PerformAdd(IdName idName)
        {
            if (idName == null)
            {
                return;
            }
            if (SelectedXslFilesList.Any(di=> di.Id == idName.Id))
            {
                return;
            }
            SelectedXslFilesList.Add(idName);
        }

        /// <summary>
        /// An empty selection returns false without calling the service, so the result callback
        /// shows nothing and keeps the list.
        /// </summary>
        private void PerformInvalidate()
        {
            Call(() => 
            {
                if (!SelectedXslFilesList.Any())
                {
                    return false;
                }
                _XslService.InvalidateXSLFiles(SelectedXslFilesList.Select(x => x.Id.Value).ToList());
                return true;
            }, 
            (bool res) => 
            {
                if (res)
                {
                    // A new collection is assigned through the setter, which raises
                    // SelectedXslFilesList so the bound list shows it empty.
                    SelectedXslFilesList = new ObservableCollection<IdName>();
                    MessageBoxService.ShowInformation("XSL Files invalidated", null);
                }
            });
        }

        public DelegateCommand InvalidateXSLFiles { get; set; }
        public DelegateCommand<IdName> AddCommand { get; set; }

        private ObservableCollection<IdName> _SelectedXslFilesList;
        public ObservableCollection<IdName> SelectedXslFilesList
        {
            get { return _SelectedXslFilesList; }
            set { _SelectedXslFilesList = value; RaisePropertyChanged(() => SelectedXslFilesList); }
        }

        private IdName _SelectedXslFileName;
        public IdName SelectedXslFileName
        {
            get { return _SelectedXslFileName; }
            set { _SelectedXslFileName = value; RaisePropertyChanged(() => SelectedXslFileName); }
        }

        /// <summary>
        /// Has no cache: every read calls GetXslFiles on the service again.
        /// </summary>
        public List<IdName> XslFiles
        {
            get { return _XslService.GetXslFiles(); }
        }


        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            SubscribeCommands();
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }
    }
}
