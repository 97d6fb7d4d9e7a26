using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using RENTELIO.Selderex.Gui.AdminTool.DTO;
using RENTELIO.Selderex.Client.Infrastructure.Base;
using RENTELIO.Selderex.Gui.Infrastructure.Constants;
using System.ComponentModel;

namespace RENTELIO.Selderex.Gui.AdminTool.Chat.ViewModels
{
    public class ChatTournamentDTO : NotificationObject
    {
        #region fields

        #endregion
        #region constructor
        public ChatTournamentDTO(TournamentDTO dto)
        {
            DTO = dto;
            GameDTOS = new ObservableCollection<ConversationDTO>();
        }
        #endregion
        #region properties
        public ObservableCollection<ConversationDTO> GameDTOS
        {
            get;
            set;
        }

        public TournamentDTO DTO
        {
            get;
            set;
        }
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
        #region HasNewMessages

        private bool _HasNewMessages;
        public bool HasNewMessages
        {
            get
            {
                return _HasNewMessages;
            }
            set
            {
                if (_HasNewMessages == value)
                {
                    return;
                }
                _HasNewMessages = value;
                RaisePropertyChanged(() => HasNewMessages);
            }
        }
        #endregion
        #endregion

        internal void AddGame(ConversationDTO dto)
        {
            GameDTOS.Add(dto);
            dto.PropertyChanged += new PropertyChangedEventHandler(dto_PropertyChanged);
        }

        internal void RemoveGame(ConversationDTO dto)
        {
            dto.PropertyChanged -= new PropertyChangedEventHandler(dto_PropertyChanged);
            dto.Dispose();
            GameDTOS.Remove(dto);
        }

        private void dto_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            ConversationDTO dto = sender as ConversationDTO;
            if (e.PropertyName == PropertySupport.ExtractPropertyName(() => dto.HasNewMessages))
            {
                HasNewMessages = GameDTOS.Any(x => x.HasNewMessages);
            }
        }

        public void Dispose()
        {
            GameDTOS.ForEach(x =>
            {
                x.Dispose();
                x.PropertyChanged -= new PropertyChangedEventHandler(dto_PropertyChanged);
            });
        }
    }
}
