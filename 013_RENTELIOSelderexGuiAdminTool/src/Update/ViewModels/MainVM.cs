/*
 * Holds a list of selected games and runs batch jobs on it: updating game files, publishing
 * reports, posting game ids to workers and building goal summary reports. Games arrive through the
 * PushData command, which flattens tournaments into GameDisplay items and adds only those with a
 * new GameId. Each batch command first goes through execute, which passes a copy of the list only
 * when it is non-empty, and then runs its work through Call with a loading label. PerformInit must
 * run before any command exists. CancelUpdate is the shared stop flag for the update and publish
 * loops, and the summary service keeps its own cancel flag for reports.
 */
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Telerik.Windows.Controls.Input;
using RENTELIO.Selderex.Client.AdminTool.Contracts.Summary;
using RENTELIO.Selderex.Client.AdminTool.Contracts.Update;
using RENTELIO.Selderex.Client.AdminTool.Types;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Gui.AdminTool.DTO;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Types;
using RENTELIO.Selderex.Types.Base;
using RENTELIO.Types.Extensions;
using Unity;

namespace RENTELIO.Selderex.Gui.AdminTool.Update.ViewModels
{
  public partial class MainVM : ViewModelBase, INavigationAware
  {
    #region private members

    private readonly IRegionManager _RegionManager;



    private readonly IEventAggregator _EventAggregator;
    private readonly IGameFileUpdateService _GameFileUpdateService;
    private readonly ISummaryService _SummaryService;
    private readonly ILoginContext _LoginContext;
    private IGroupUpdateService _GroupUpdateService;
    /// <summary>
    /// One-shot callback: when set, the next pushed data goes to it instead of being merged into
    /// Games, and it is cleared after that one use.
    /// </summary>
    private Action<List<GameDisplay>> OnDataProvidedAction;
    #endregion private members

    #region Ctor

    /// <summary>
    /// Only resolves services here; commands and state are built later in PerformInit, on each
    /// navigation to the view.
    /// </summary>
    public MainVM(IUnityContainer continer)
    {
      _RegionManager = continer.Resolve<IRegionManager>();
      _EventAggregator = continer.Resolve<IEventAggregator>();
      _GameFileUpdateService = continer.Resolve<IGameFileUpdateService>();
      _SummaryService = continer.Resolve<ISummaryService>();
      _GroupUpdateService = continer.Resolve<IGroupUpdateService>();
      _LoginContext = continer.Resolve<ILoginContext>();
    }

    /// <summary>
    /// Runs on every navigation to the view: resets the parameters to fresh defaults, rebuilds all
    /// commands, announces the main view through ViewChangedEvent and sets IsAdmin from the
    /// logged-in user.
    /// </summary>
    private void PerformInit()
    {
      UpdateParams = new GameUpdateParameters();
      WorkerParamters = new PostWorkerParamters();
      subscribeCommands();
      _EventAggregator.GetEvent<ViewChangedEvent>().Publish(new ViewChangedEvent()
      {
        ViewName = typeof(Views.MainView).FullName
      });

      // Any search event empties the list so stale selections are dropped; this subscription is
      // added again on each navigation.
      _EventAggregator.GetEvent<SearchEvent>().Subscribe(x => Games = null);
      IsAdmin = _LoginContext.User.IsSysAdmin;
    }

    #endregion Ctor

    #region Labels

    /// <summary>
    /// Each label getter passes an English key through Translator on every read, with nothing
    /// cached.
    /// </summary>
    public string Header_Label
    {
      get
      {
        return Translator.Translate("Selected games");
      }
    }

    public string Publish_Label
    {
      get
      {
        return Translator.Translate("Reports");
      }
    }

    public string Update_Label
    {
      get
      {
        return Translator.Translate("Start Update");
      }
    }

    public string PlotImage_Label
    {
      get
      {
        return Translator.Translate("Goal Plot");
      }
    }

    public string ChancesImage_Label
    {
      get
      {
        return Translator.Translate("Chances Data");
      }
    }

    public string GoalSummary_Label
    {
      get
      {
        return Translator.Translate("Goal Summary (Image)");
      }
    }

    public string GoalSummaryExcel_Label
    {
      get
      {
        return Translator.Translate("Goal Summary (Excel)");
      }
    }

    public string Summary_Label
    {
      get
      {
        return Translator.Translate("Shot Summary");
      }
    }

    public string ClearAll_Label
    {
      get
      {
        return Translator.Translate("Clear");
      }
    }
    public string CalcStats_Label
    {
      get
      {
        return Translator.Translate("Recalculate stats");
      }
    }
    public string PublishReports_Label
    {
      get
      {
        return Translator.Translate("Publish");
      }
    }

    public string Post_Label
    {
      get
      {
        return Translator.Translate("Post to workers");
      }
    }

    #endregion Labels

    #region Propreties

    private bool _IsAdmin;

    public bool IsAdmin
    {
      get { return _IsAdmin; }
      set { _IsAdmin = value; RaisePropertyChanged(() => IsAdmin); }
    }

    /// <summary>
    /// 0 orders posted games by Date; any other value orders them by GameId (see sendToWorkers).
    /// </summary>
    private int _Sort;

    public int Sort
    {
      get { return _Sort; }
      set { _Sort = value; RaisePropertyChanged(() => Sort); }
    }

    private string _LoadingLabel;

    public string LoadingLabel
    {
      get { return _LoadingLabel; }
      set { _LoadingLabel = value; RaisePropertyChanged(() => LoadingLabel); }
    }

    /// <summary>
    /// Checked after each game in the update and publish loops; Cancel sets it, and it goes back to
    /// false when a loop ends or a report call fails.
    /// </summary>
    private bool _CancelUpdate;

    public bool CancelUpdate
    {
      get { return _CancelUpdate; }
      set { _CancelUpdate = value; RaisePropertyChanged(() => CancelUpdate); }
    }
    private GameUpdateParameters _GameUpdateParams;

    /// <summary>
    /// The same instance is passed to every per-game update and publish call in a batch.
    /// </summary>
    public GameUpdateParameters UpdateParams
    {
      get { return _GameUpdateParams; }
      set { _GameUpdateParams = value; RaisePropertyChanged(() => UpdateParams); }
    }

    /// <summary>
    /// sendToWorkers overwrites its GameIds before each post, so only the other settings carry over
    /// between posts.
    /// </summary>
    private PostWorkerParamters _PostWorkerParamters;

    public PostWorkerParamters WorkerParamters
    {
      get { return _PostWorkerParamters; }
      set { _PostWorkerParamters = value; RaisePropertyChanged(() => WorkerParamters); }
    }

    private GameDisplay _SelectedGame;

    public GameDisplay SelectedGame
    {
      get { return _SelectedGame; }
      set { _SelectedGame = value; RaisePropertyChanged(() => SelectedGame); }
    }

    /// <summary>
    /// Null until data arrives and again after a clear or a search; execute and onDataProvided both
    /// handle null.
    /// </summary>
    private ObservableCollection<GameDisplay> _Games;

    public ObservableCollection<GameDisplay> Games
    {
      get { return _Games; }
      set { _Games = value; RaisePropertyChanged(() => Games); }
    }

    /// <summary>
    /// Newest entry first, because addLogMessage prepends each line.
    /// </summary>
    private string _UpdateLog = string.Empty;

    public string UpdateLog
    {
      get { return _UpdateLog; }
      set { _UpdateLog = value; RaisePropertyChanged(() => UpdateLog); }
    }

    private int _CurrentGame;

    public int CurrentGame
    {
      get { return _CurrentGame; }
      set { _CurrentGame = value; RaisePropertyChanged(() => CurrentGame); }
    }

    #endregion Propreties

    #region Commands

    public DelegateCommand PerformCancelCommand { get; set; }

    public DelegateCommand PerformGameUpdateCommand { get; set; }

    public DelegateCommand PerformPublishReportCommand { get; set; }

    public DelegateCommand PerformSendToWorkersCommand { get; set; }
    public DelegateCommand RemoveSelectedCommand { get; set; }
    public DelegateCommand GoalSummaryPlotCommand { get; private set; }
    public DelegateCommand GoalSummaryStatsCommand { get; private set; }
    public DelegateCommand GoalSummaryExcelCommand { get; private set; }
    public DelegateCommand ClearAllCommand { get; private set; }






    #endregion Commands

    #region Subscribes

    /// <summary>
    /// Builds a new instance of every command on each call. Batch commands are wrapped in execute
    /// so their actions never see a null or empty game list.
    /// </summary>
    private void subscribeCommands()
    {
      PerformGameUpdateCommand = new DelegateCommand(
        () => execute(performUpdate));
      PerformPublishReportCommand = new DelegateCommand(() => execute(performPublishReports));
      RemoveSelectedCommand = new DelegateCommand(performRemoveSelected);
      GoalSummaryExcelCommand = new DelegateCommand(() => execute(createGoalSummaryExcel));
      GoalSummaryStatsCommand = new DelegateCommand(() => execute(createGoalSummaryStats));
      GoalSummaryPlotCommand = new DelegateCommand(() => execute(createGoalSummaryPlot));
      // Sets Games to null rather than emptying it; onDataProvided creates a new collection on the
      // next push.
      ClearAllCommand = new DelegateCommand(() => Games = null);
      PerformCancelCommand = new DelegateCommand(Cancel);
      PerformSendToWorkersCommand = new DelegateCommand(() => execute(sendToWorkers));
      // The inbound path for tournament data; OnNavigatedFrom sets it back to null, so pushes stop
      // once the view is left.
      Commands.PushData = new DelegateCommand<List<TournamentDTO>>(onDataProvided);
      RaisePropertyChanged(string.Empty); // the view was bound before these were built: an empty name refreshes all its bindings
    }

    #endregion Subscribes

    #region methods

    /// <summary>
    /// CancelUpdate stops the update or publish loop after the game in progress; the service flag
    /// applies to report generation, and each report method resets it to false before starting.
    /// </summary>
    private void Cancel()
    {
      CancelUpdate = true;
      _SummaryService.CancelOperation = true;
    }


    /// <summary>
    /// Passes a copy made by ToList, so removing games while a job runs does not change the list
    /// being processed. On a null or empty list it shows a message and the action is not called.
    /// </summary>
    private void execute(Action<List<GameDisplay>> action)
    {
      if (Games != null && Games.Any())
      {
        action(Games.ToList());
        return;
      }
      MessageBoxService.ShowException(new RENTELIO.Types.Infrastructure.Messages.MessageException("You need to select games or tournaments"));
    }

    /// <summary>
    /// OrderBy is stable, so with Sort 0 games on the same Date keep their list order. The sorted
    /// ids replace WorkerParamters.GameIds just before the service call.
    /// </summary>
    private void sendToWorkers(List<GameDisplay> games)
    {
      LoadingLabel = "Posting to workers";
      Call(() =>
      {
        if (Sort == 0)
        {
          games = games.OrderBy(x => x.Date).ToList();
        }
        else
        {
          games = games.OrderBy(x => x.GameId).ToList();
        }
        WorkerParamters.GameIds = games.Select(x => x.GameId).ToList();
        _GroupUpdateService.SendToWorkers(WorkerParamters);
      });
    }

    /// <summary>
    /// The three report methods share one shape: reset the service cancel flag, map each game to a
    /// GameIdentification of GameId, GameNumber and SeasonId, call the service, then show the
    /// result when it is not null. On an exception the message is shown and CancelUpdate is
    /// cleared.
    /// </summary>
    private void createGoalSummaryPlot(List<GameDisplay> data)
    {
      LoadingLabel = "Generating report";
      Call(() =>
      {
        // Resetting here lets a new report run after an earlier Cancel left the flag set.
        _SummaryService.CancelOperation = false;
        var ids = data.Select(x => new GameIdentification { GameId = x.GameId, GameNumber = x.GameNumber, SeasonId = x.SeasonId }).ToList();
        return _SummaryService.GoalSummaryPlot(ids, true);
      },
      ec =>
      {
        ec?.Show();
      },
      ex =>
      {
        MessageBoxService.ShowInformation(ex.Message);
        CancelUpdate = false;
      });
    }

    private void createGoalSummaryStats(List<GameDisplay> data)
    {
      LoadingLabel = "Generating report";
      Call(() =>
      {
        _SummaryService.CancelOperation = false;
        var ids = data.Select(x => new GameIdentification { GameId = x.GameId, GameNumber = x.GameNumber, SeasonId = x.SeasonId }).ToList();
        return _SummaryService.GoalSummaryStatistics(ids, false);
      },
      ec =>
      {
        ec?.Show();
      },
      ex =>
      {
        MessageBoxService.ShowInformation(ex.Message);
        CancelUpdate = false;
      });
    }

    private void createGoalSummaryExcel(List<GameDisplay> data)
    {
      LoadingLabel = "Generating report";
      Call(() =>
        {
          _SummaryService.CancelOperation = false;
          var ids = data.Select(x => new GameIdentification { GameId = x.GameId, GameNumber = x.GameNumber, SeasonId = x.SeasonId }).ToList();
          return _SummaryService.GoalSummaryExcel(ids);
        },
        ec =>
        {
          ec?.Show();
        },
        ex =>
        {
          MessageBoxService.ShowInformation(ex.Message);
          CancelUpdate = false;
        });
    }

    /// <summary>
    /// Keeps the selection at the same position: removing index 2 of 5 selects the item that was at
    /// index 3. Removing the last item makes ElementAtOrDefault return null, which clears the
    /// selection.
    /// </summary>
    private void performRemoveSelected()
    {
      if (SelectedGame != null)
      {
        var idx = Games.IndexOf(SelectedGame);
        Games.Remove(SelectedGame);
        SelectedGame = Games.ElementAtOrDefault(idx);
      }
    }



    /// <summary>
    /// Publishes a RequestDataEvent whose TakeAll carries the takeall argument.
    /// </summary>
    private void performDataRequest(bool takeall)
    {
      _EventAggregator.GetEvent<RequestDataEvent>().Publish(new RequestDataEvent()
      {
        TakeAll = takeall
      });
    }

    /// <summary>
    /// Games are de-duplicated by GameId against the growing collection. Pushing games 1,2 and then
    /// 2,3 leaves 1,2,3, and a GameId repeated within one push is added once.
    /// </summary>
    private void onDataProvided(List<TournamentDTO> obj)
    {
      // Created on demand because clearing and the search event set the collection to null.
      if (Games == null)
      {
        Games = new ObservableCollection<GameDisplay>();
      }
      var games = obj.SelectMany(x => x.Games.Select(g => g.Translate())).ToList();
      // While a one-shot callback is waiting, the games go only to it and Games stays as it was,
      // apart from possibly being created above.
      if (OnDataProvidedAction != null)
      {
        OnDataProvidedAction(games);
        OnDataProvidedAction = null;
      }
      else
      {
        foreach (var g in games)
        {
          if (!Games.Any(x => x.GameId == g.GameId))
          {
            Games.Add(g);
          }
        }
      }
    }

    /// <summary>
    /// Asks for confirmation with the game count, then publishes each game's reports with
    /// UpdateParams and logs one line per game, with any error text appended.
    /// </summary>
    private void performPublishReports(List<GameDisplay> data)
    {
      if (data == null || data.Count == 0)
      {
        MessageBoxService.ShowException(new RENTELIO.Types.Infrastructure.Messages.MessageException("No games selected"));
        return;
      }

      var gamescount = data.Count;

      LoadingLabel = "Publishing reports";
      if (MessageBoxService.ConfirmDefaultDialog($"{gamescount} games will be updated. Are you sure?") != Gui.Infrastructure.Constants.OkCancelResult.Ok)
      {
        return;
      }
      Call(() =>
      {
        // i includes the game during which cancel was noticed, so cancelling during game 3 of 10
        // logs 3.
        var i = 0;
        foreach (var g in data)
        {
          var er = _GameFileUpdateService.PublishReports(g.GameId, UpdateParams);
          addLogMessage("{0}/{1} Game {2} reports are published {3}", ++i, gamescount, g.GameNumber, toMessage(er));
          if (CancelUpdate)
          {
            break;
          }
        }
        if (CancelUpdate)
        {
          addLogMessage("Publish cancelled,{0} games where published", i);
        }
        // Reset so the next run starts with the flag cleared.
        CancelUpdate = false;
      });
    }

    /// <summary>
    /// Same flow as publishing but calls Update for each game. It clears CancelUpdate before the
    /// loop, so an earlier Cancel does not stop it, and it logs a completion line when the run was
    /// not cancelled.
    /// </summary>
    private void performUpdate(List<GameDisplay> data)
    {
      if (data == null || data.Count == 0)
      {
        MessageBoxService.ShowException(new RENTELIO.Types.Infrastructure.Messages.MessageException("No games selected"));
        return;
      }

      var gamescount = data.Count;

      LoadingLabel = "Updating games";
      if (MessageBoxService.ConfirmDefaultDialog($"{gamescount} games will be updated. Are you sure?") != Gui.Infrastructure.Constants.OkCancelResult.Ok)
      {
        return;
      }
      Call(() =>
      {
        CancelUpdate = false;
        var i = 0;
        foreach (var g in data)
        {
          var er = _GameFileUpdateService.Update(g.GameId, UpdateParams);
          addLogMessage("{0}/{1} Game {2} updated {3}", ++i, gamescount, g.GameNumber, toMessage(er));
          if (CancelUpdate)
          {
            break;
          }
        }
        if (CancelUpdate)
        {
          addLogMessage("Update cancelled,{0} games where updated", i);
        }
        else
        {
          addLogMessage("Update of {0} games completed", gamescount);
        }
        CancelUpdate = false;
      });
    }

    /// <summary>
    /// Prefixes the local time and puts the entry before the existing text, rebuilding the whole
    /// log string on each call.
    /// </summary>
    private void addLogMessage(string msg)
    {
      msg = $"{DateTime.Now}: {msg}";
      UpdateLog = $"{msg}\n{UpdateLog}";
    }

    /// <summary>
    /// string.Format fills the {n} placeholders in format from args in order.
    /// </summary>
    private void addLogMessage(string format, params object[] args)
    {
      addLogMessage(string.Format(format, args));
    }

    /// <summary>
    /// Returns an empty string when there is nothing to report, so the log line gets no suffix.
    /// Otherwise it returns a 'with errors:' header and one line per message, passing the label and
    /// its parameters to AppendFormatLine when there are any.
    /// </summary>
    private string toMessage(RENTELIO.Types.Infrastructure.Messages.ExecutionResult er)
    {
      if (er == null || !er.HasMessages)
      {
        return string.Empty;
      }
      var sb = new System.Text.StringBuilder();
      sb.AppendLine("with errors:");
      foreach (var m in er.Messages)
      {
        if (m.Parameters != null && m.Parameters.Any())
        {
          sb.AppendFormatLine(m.Label, m.Parameters.ToArray());
        }
        else
        {
          sb.AppendLine(m.Label);
        }
      }
      return sb.ToString();
    }

    #endregion methods
  }
}
