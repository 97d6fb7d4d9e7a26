namespace RENTELIO.Selderex.Gui.Common.Chat.ViewModels
{
  using System;
  using System.Collections.ObjectModel;
  using System.Linq;
  using System.Windows;
  using RENTELIO.Selderex.Client.Common;
  using RENTELIO.Selderex.Client.Common.Contracts;
  using RENTELIO.Selderex.Client.Common.CommonTypes.Chat;
  using RENTELIO.Selderex.Client.Common.Events;
  using RENTELIO.Selderex.Client.Infrastructure.Events;

  using Prism.Commands;
  using Prism.Regions;
  using System.Collections.Generic;
  using RENTELIO.Selderex.Gui.Infrastructure.Base;

  /// <summary>
  /// Prism view model for the chat panel; a new instance per navigation because KeepAlive is false,
  /// with event subscriptions held only between OnNavigatedTo and OnNavigatedFrom.
  /// </summary>
  public class ChatVM : ViewModelBase, IRegionMemberLifetime, INavigationAware
  {
    #region Members

    private ILoginContext _loginContext;

    private ISettingsService _SettingsService;

    private IChatService _ChatService;

    private IInfoClient _infoClient;

    private bool _SaveSize = false;

    private Prism.Events.SubscriptionToken _chatToken;

    private Prism.Events.SubscriptionToken _shutDownToken;

    #endregion Members

    #region Ctors

    public ChatVM(ISettingsService ses, IChatService cs, ILoginContext lc, IInfoClient ic)
    {
      _SettingsService = ses;
      _ChatService = cs;
      _loginContext = lc;
      _infoClient = ic;
      this.SayCommand = new DelegateCommand(this.performSayCommand);
      this.InputFocusedCommand = new DelegateCommand(this.performInputFocusedAction);
    }
    #endregion Ctors

    #region Properties

    /// <summary>
    /// Returning false lets the region drop this view when navigated away from.
    /// </summary>
    public bool KeepAlive
    {
      get
      {
        return false;
      }
    }

    private void performInputFocusedAction()
    {
      if (this.MessageList == null)
      {
        return;
      }
      // Focusing the input counts as reading everything, so all new and important flags are
      // cleared at once.
      this.MessageList.ForEach(msg =>
      {
        msg.IsNew = false;
        msg.IsImportant = false;
      });
      // The flag setters raise no change notification themselves, so every writer must raise it
      // explicitly.
      this.RaisePropertyChanged(() => HasNewMsg);
      this.RaisePropertyChanged(() => HasImportantMsg);
    }

    public DelegateCommand SayCommand { get; private set; }

    public DelegateCommand InputFocusedCommand { get; private set; }

    public string SendText
    {
      get
      {
        return this.Translator.Translate("Send");
      }
    }

    private void handleShutdownEvent(IsShuttingDownEvent ev)
    {
      if (this._SaveSize)
      {
        this.saveSize();
      }
    }

    private void performSayCommand()
    {
      if(MessageText.IsNullOrEmpty())
      {
        return;
      }
      this.Call(() =>
      {
        _ChatService.Say(MessageText);
        MessageText = string.Empty;
      } );
    }

    private void bind()
    {
      if (this.MessageList == null)
      {
        this.MessageList = new ObservableCollection<ChatMessage>();
      }

      Call( 
        ()=>
        {
          // Only messages not already in the list are added, matched by Id, so repeated events
          // never duplicate entries.
          var allMsg = _ChatService.Messages.ToList();
          var msgIds = MessageList.Select(x => x.Id).ToList();
          var cm = allMsg.Where(x => !msgIds.Contains(x.Id)).ToList();
          // Only the most recent unseen message is flagged, and only when it comes from another
          // user or another client type.
          var last = cm.OrderBy( x=>x.Received).LastOrDefault();
          if (last != null)
          {
            if(_infoClient.CurrentClientEnum != last.ClientType || last.CreatedBy != _loginContext.User.Id)
            {
              last.IsNew = true;
              last.IsImportant = last.IsImportantMsg();
            }
          }
          // With no unseen messages both flags become false, which clears any earlier indicator.
          this.HasImportantMsg = last != null && last.IsImportant;
          this.HasNewMsg = last != null && last.IsNew;

          return cm;
        },
        res => 
        {
          if (res != null)
          {
            // Adding happens in the result callback, which handles the UI-bound collection; the
            // lock guards concurrent bind calls.
            lock (this)
            {
              res.ForEach(x => { this.MessageList.Add(x); });
            }
            RaisePropertyChanged(() => HasImportantMsg);
            RaisePropertyChanged(() => HasNewMsg);
          }
        });
    }

    private void resetProperties(ObservableCollection<ChatMessage> list)
    {
      list.ForEach((x) =>
      {
        x.IsImportant = false;
        x.IsNew = false;
      });
    }

    public int MyLastSentId { get; set; }

    public bool IsEnabled
    {
      // A null text counts as enabled here; the say command rejects null and empty text itself.
      get { return this.MessageText != string.Empty; }
    }

    private string _MessageText;
    public string MessageText
    {
      get { return _MessageText; }
      set
      {
        _MessageText = value;
        RaisePropertyChanged(() => this.MessageText);
        RaisePropertyChanged(() => this.IsEnabled);
      }
    }

    private ObservableCollection<ChatMessage> _MessageList;
    public ObservableCollection<ChatMessage> MessageList
    {
      get { return _MessageList; }
      set
      {
        _MessageList = value;
        RaisePropertyChanged( () => this.MessageList);
      }
    }

    private bool _HasImportantMsg;
    public bool HasImportantMsg
    {
      get { return _HasImportantMsg;}
      set { _HasImportantMsg = value;}
    }

    private bool _HasNewMsg;
    public bool HasNewMsg
    {
      get { return _HasNewMsg;}
      set { _HasNewMsg = value;}
    }

    private double _Width;
    public double Width
    {
      get { return _Width; }
      set
      {
        if (_Width == value)
        {
          return;
        }
        _Width = value;
        RaisePropertyChanged( () => this.Width);
      }
    }

    private double _InputHeight;
    public double InputHeight
    {
      get { return _InputHeight;} 
      set 
      { 
        if(_InputHeight == value)
        {
          return;
        }
        _InputHeight = value;
        RaisePropertyChanged( () => this.InputHeight );
      }
    }

    private void saveSize()
    {
      var settings = this._SettingsService.GetSettings();
      // Sizes are stored as whole numbers, so a width of 350.7 is saved as 350.
      settings.ChatWidth = (int)Width;
      settings.ChatInputHeight = (int)InputHeight;
      this._SettingsService.Save(settings);
    }

    private void setSize()
    {
      var settings = this._SettingsService.GetSettings();
      this.InputHeight = settings.ChatInputHeight;
      // Width is restored only when the navigation allowed saving the size; input height is always
      // restored.
      if(_SaveSize)
      {
        this.Width = settings.ChatWidth;
      }
    }
    #endregion Properties

    #region IsNavigationTarget

    public bool IsNavigationTarget(NavigationContext navigationContext)
    {
      return true;
    }

    #endregion

    #region OnNavigatedFrom

    public void OnNavigatedFrom(NavigationContext navigationContext)
    {
      this.EventSubscriptionsService.Unsubscribe<ChatMessageReceivedEvent>(_chatToken);
      this.EventSubscriptionsService.Unsubscribe<IsShuttingDownEvent>(_shutDownToken);
      // Dropping the list makes the next bind start from an empty collection and re-add every
      // message.
      this.MessageList = null;
    }

    #endregion

    #region OnNavigatedTo

    public void OnNavigatedTo(NavigationContext navigationContext)
    {
      // The gui enable saving of chat size in left-right dialog
      if(!bool.TryParse(navigationContext.Parameters["SaveChatSize"] as string, out _SaveSize))
      {
        // A missing or unparsable SaveChatSize parameter means the size is neither restored nor
        // saved.
        _SaveSize = false;
      }

      // Sizes are restored before subscribing so that a shutdown save never writes unset zero
      // values.
      this.setSize();
      // Handled on the UI thread with a strong reference, so the explicit unsubscribe in
      // OnNavigatedFrom is required.
      _chatToken = EventSubscriptionsService.Subscribe<ChatMessageReceivedEvent>((event1) =>
        {
          bind();
        },
        Prism.Events.ThreadOption.UIThread, null, true);
      _shutDownToken = EventSubscriptionsService.Subscribe<IsShuttingDownEvent>(handleShutdownEvent);
    }

    #endregion
  }
}
