using RENTELIO.Selderex.Gui.AdminTool.DTO;
using RENTELIO.Selderex.Client.Infrastructure.Base;
using RENTELIO.Selderex.Gui.Infrastructure.Constants;

namespace RENTELIO.Selderex.Gui.AdminTool.Chat.ViewModels
{
    public class ConversationDTO:NotificationObject
    {
        #region fields
        private ConversationVM _ViewModel;
        #endregion
        #region constructor
        public ConversationDTO(ConversationVM vm, GameDTO game)
        {
            DTO = game;
            ViewModel = vm;
            vm.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(vm_PropertyChanged);
        }

        
        #endregion
        #region properties

        public GameDTO DTO
        {
            get;
            internal set;
        }

        public string Display
        {
            get
            {
                return $"[{DTO.GameNumber}] {DTO.HomeTeamName}-{DTO.GuestTeamName}";
            }
        }

        public ConversationVM ViewModel
        {
            get
            {
                return _ViewModel;
            }
            set
            {
                _ViewModel = value;
                RaisePropertyChanged(() => ViewModel);
            }
        }
        #region HasNewMessages

        private bool _HasNewMessages = false;
        public bool HasNewMessages
        {
            get
            {
                return _HasNewMessages;
            }
            set
            {
                _HasNewMessages = value;
                RaisePropertyChanged(() => HasNewMessages);
            }
        }
        #endregion
        #region IsChecked
        private bool _IsChecked;
        public bool IsChecked
        {
            get
            {
                return _IsChecked;
            }
            set
            {
                _IsChecked = value;
                RaisePropertyChanged(() => IsChecked);
            }
        }
        #endregion
        #endregion
        private void vm_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            ConversationVM vm = sender as ConversationVM;
            if (e.PropertyName == PropertySupport.ExtractPropertyName(() => vm.HasNewMsg))
            {
                HasNewMessages = vm.HasNewMsg;
            }
        }

        public void Dispose()
        {
            ViewModel.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(vm_PropertyChanged);
            ViewModel.Dispose();
        }
    }
}
