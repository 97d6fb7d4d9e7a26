/*
 * Dialog view model for a chat window: it holds a translated header and a Close label. PerformInit
 * navigates the chat main-content region to the view registered under ChatView.ViewName.
 */
using Prism.Regions;
using System.Linq.Expressions;
using RENTELIO.Selderex.Client.Common;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Gui.Infrastructure.Constants;

namespace RENTELIO.Selderex.Gui.Common.Chat.ViewModels
{
    public class ChatWindowVM : DialogVMBase
    {
        private IRegionManager _RegionManager;

        public ChatWindowVM(IRegionManager rm)
        {
            _RegionManager = rm;
        }

        public override string OK_Label => Translator.Translate("Close");

        private string _Header_Label;

        public string Header_Label
        {
            get
            {
                return _Header_Label;
            }
            set
            {
                // Equal values are skipped so that bindings get no redundant change notice.
                if (_Header_Label == value)
                {
                    return;
                }

                _Header_Label = value;
                RaisePropertyChanged(() => Header_Label);
            }
        }

        public void SetTitle(string title)
        {
            this.Header_Label = Translator.Translate("{0}", title);
        }


        /// <summary>
        /// Needs the window's regions to exist; ChatWindow calls it from its Loaded handler.
        /// </summary>
        public void PerformInit()
        {
            _RegionManager.RequestNavigate(ChatRegionNames.MainContent, ChatView.ViewName);
        }


        protected override void performSave()
        {

        }
    }
}
