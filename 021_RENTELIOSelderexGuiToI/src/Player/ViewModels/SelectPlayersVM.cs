/*
 * Runs a navigation screen where the user checks players and passes their jersey numbers on.
 * OnNavigatedTo reads its string parameters into the header, description, required count, period,
 * game time and on-ice flag, then PerformInit picks the home or guest player service, builds the
 * rows, subscribes to PlayerJerseyEvent and creates the select command. In on-ice mode the rows
 * are the players on ice, and jerseys from the event become checked and locked. Otherwise each
 * event replaces the rows with the players for its jerseys. InputValid compares the checked
 * enabled rows with the required count, and performSelect sends those jerseys on.
 */
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.ToI.Contracts.DuringGame;
using RENTELIO.Selderex.Client.ToI.Types.Player;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Gui.Infrastructure.Events;
using Unity;

namespace RENTELIO.Selderex.Gui.ToI.Player.ViewModels
{
    public class SelectPlayersVM : ViewModelBase, IRegionMemberLifetime, INavigationAware
    {
        private IPlayerInfoService _PlayerInfoService;

        private readonly ITimeOnIceService _TimeOnIceService;
        private readonly IEventAggregator _EventAggregator;
        private readonly IUnityContainer _Container;

        /// <summary>
        /// The player info service is resolved later, in PerformInit, because the home or guest
        /// choice comes from the time-on-ice service.
        /// </summary>
        public SelectPlayersVM(IUnityContainer c)
        {
            _Container = c;
            _TimeOnIceService = _Container.Resolve<ITimeOnIceService>();
            _EventAggregator = _Container.Resolve<IEventAggregator>();
        }

        public override bool KeepAlive => false;
        public string DefaultHeader => base.Translator.Translate("Select players");
        private int TimeInPeriod;
        private int Period;
        /// <summary>
        /// Number of rows that must be checked; it is parsed from the MaxResultCount parameter and
        /// is 0 when that is missing or not a number.
        /// </summary>
        private int PlrCntToCheck;
        private bool TakeChecked = true;

        private string _Header_Label;
        public string Header_Label
        {
            get { return _Header_Label; }
            set
            {
                _Header_Label = value;
                RaisePropertyChanged(() => this.Header_Label);
            }
        }
        private string _Description_Text;
        public string Description_Text
        {
            get { return _Description_Text; }
            set
            {
                _Description_Text = value;
                RaisePropertyChanged(() => this.Description_Text);
            }
        }


        public DelegateCommand PerformSelect { get; set; }


        private void PerformInit(bool onice)
        {
            this.OnIce = onice;
            // The client side decides which player service supplies the rows.
            if (_TimeOnIceService.IsHomeClient)
            {
                _PlayerInfoService = _Container.Resolve<IPlayerInfoServiceHome>();
            }
            else
            {
                _PlayerInfoService = _Container.Resolve<IPlayerInfoServiceGuest>();
            }
            

            initData(onice);
            subscribeCommands();
        }

        private void subscribeCommands()
        {
            PerformSelect = new DelegateCommand(performSelect);
            RaisePropertyChanged(string.Empty); // the view was bound before these were built: an empty name refreshes all its bindings
        }

        private void performSelect()
        {
            List<int> Keys = null;
            // Rows checked and locked by setPlayers are disabled, so they are left out: with 10
            // checked, 14 checked but disabled and 22 unchecked, only [10] is sent.
            Keys = Players.Where(x => x.Checked && x.IsEnabled).Select(x => x.Player.Jersey.Value).ToList();

            Commands.CheckedPlayersCommand.Execute(Keys);
        }


        private void initData(bool onice)
        {
            Console.WriteLine("Init data with get on ice:" + onice);
            this.Players = new DTOList();
            // Period and TimeInPeriod were parsed by OnNavigatedTo before this runs; off ice the
            // list starts empty and only the jersey event fills it.
            if (onice)
                getPlayersOnIce(Period, TimeInPeriod);
            EventSubscriptionsService.Subscribe<PlayerJerseyEvent>(setPlayers);
        }

        private void setPlayers(PlayerJerseyEvent obj)
        {
            // On ice, each existing row whose jersey is in the event is checked and disabled;
            // jerseys with no row are ignored.
            if (OnIce)
            {
                foreach (CheckedDTO dto in this.Players)
                {
                    if (obj.jersey.Contains(dto.Player.Jersey.Value))
                    {
                        dto.IsEnabled = false;
                        dto.Checked = true;
                    }
                }
            }
            else
            {
                List<ToIPlayer> plrs = new List<ToIPlayer>();
                // Off ice, each jersey is looked up at the current period and game time and the
                // rows are rebuilt; addPlayer skips repeats, so a jersey listed twice gives one
                // row.
                obj.jersey.ForEach(x => plrs.Add(_PlayerInfoService.GetPlayerOnIceInfo(jerseyNumber: x,
                                                                                       period: Period,
                                                                                       gametime: TimeInPeriod)));

                this.Players = new DTOList();
                foreach (ToIPlayer plr in plrs)
                {
                    addPlayer(plr, plr.Player.PositionInGame);
                }
            }
            RaisePropertyChanged(() => this.Players);
            // Checks may have changed, so the view must re-read InputValid.
            RaisePropertyChanged(() => this.InputValid);
        }

        private void getPlayersOnIce(int period, int? gametime)
        {
            // Players with no current position are skipped, and each row takes its position from
            // that on-ice value.
            foreach (ToIPlayer plr in _PlayerInfoService.GetPlayersOnIce(period, gametime).Where(x => x.OnIceInfo.CurrentPosition != null))
            {
                addPlayer(plr, plr.OnIceInfo.CurrentPosition.Value);
            }
            RaisePropertyChanged(() => this.Players);
        }

        private void addPlayer(ToIPlayer plr, PlayerEnums.Position pos)
        {
            // A player whose jersey is already in the list is not added again.
            if (Players.Any(x => x.Player.Jersey == plr.Player.JerseyNumber))
            {
                return;
            }
                

            Console.WriteLine("Players count: " + Players.Count);
            CheckedDTO dto = new CheckedDTO(plr);
            dto.Position = pos;
            // Every check or enable change on a row re-raises InputValid so the view's selection
            // state stays current.
            dto.PropertyChanged += new PropertyChangedEventHandler(dto_PropertyChanged);
            this.Players.Add(dto);
        }

        private void dto_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(() => this.InputValid);
        }

        private bool _OnIce;
        public bool OnIce
        {
            get
            {
                return _OnIce;
            }
            set
            {
                _OnIce = value;
                RaisePropertyChanged(() => this.OnIce);
            }
        }


        private DTOList _Players;
        public DTOList Players
        {
            get { return _Players; }
            set
            {
                _Players = value;
                RaisePropertyChanged(() => this.Players);
            }
        }


        public bool InputValid
        {
            get
            {
                // With a required count of 2, exactly two checked enabled rows give true and one
                // or three give false; a required count of 0 always gives true, even with no rows.
                if (this.Players == null || this.Players.Count(x => x.Checked && x.IsEnabled) != PlrCntToCheck)
                    return PlrCntToCheck == 0;

                return true;
            }
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            // Removing with a new delegate for the same method and target detaches the handler
            // added in addPlayer.
            Players.ForEach(x => x.PropertyChanged -= new PropertyChangedEventHandler(dto_PropertyChanged));
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Each parameter is read as a string; a missing one comes back null.
            var TimeInPeriod = navigationContext.Parameters[Selderex.Gui.ToI.Constants.NavigationParameters.TimeInPeriod] as string;
            var Period = navigationContext.Parameters[Selderex.Gui.ToI.Constants.NavigationParameters.Period] as string;
            var onice_str = navigationContext.Parameters[Selderex.Gui.ToI.Constants.NavigationParameters.PlayersOnIce] as string;
            var descriptionText = navigationContext.Parameters[Selderex.Gui.ToI.Constants.NavigationParameters.DescriptionText] as string;
            var maxResultCount = navigationContext.Parameters[Selderex.Gui.ToI.Constants.NavigationParameters.MaxResultCount] as string;
            var headerText = navigationContext.Parameters[Selderex.Gui.ToI.Constants.NavigationParameters.HeaderText] as string;

            this.Header_Label = headerText.HasValue() ? headerText : DefaultHeader;
            this.Description_Text = descriptionText;

            // A null or unparsable value leaves 0 in the count, period and time, and false for the
            // on-ice flag, e.g. "3" gives a required count of 3.
            int.TryParse(maxResultCount, out PlrCntToCheck);
            int.TryParse(Period, out this.Period);
            int.TryParse(TimeInPeriod, out this.TimeInPeriod);
            bool onice = false;
            Boolean.TryParse(onice_str, out onice);
            PerformInit(onice);
        }
    }
}
