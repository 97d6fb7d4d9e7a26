/*
 * Builds ToIPlayer objects by matching the players from the player selector service with on-ice
 * (PoI) records from the loaded game, by jersey number, for a given period and time. Each public
 * query fetches both lists and passes them to internalToToIPlayers or internalUpdateToIPlayers.
 * Those fill OnIceInfo and PlayerInfo, using empty objects when a jersey has no PoI record, and
 * set IsOutOfGame through IsOug. Subclasses supply IsHome, which picks the home or guest team for
 * Team and GetStartingPlayers. The other queries read TeamForClient.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.ToI.Contracts.DuringGame;
using RENTELIO.Selderex.Client.ToI.Types.Events;
using RENTELIO.Selderex.Client.ToI.Types.Player;
using RENTELIO.Statistics.SingleGame.Game.Domain;
using RENTELIO.Statistics.SingleGame.ToI.Helpers.Team;
using RENTELIO.Types.Infrastructure.Messages;
using PlayerInfo = RENTELIO.Selderex.Client.ToI.Types.Player.PlayerInfo;

namespace RENTELIO.Selderex.Client.ToI.Impl.DuringGame
{
    internal abstract class PlayerInfoService : ClientBase, IPlayerInfoService
    {
        /// <summary>
        /// Nothing here assigns this. It must be set before GetPlayersOnIce, GetPlayerInfoByLine,
        /// GetPlayerOnIceInfo or UpdateToIPlayer run.
        /// </summary>
        protected IPlayerSelectorService _PlayerSelectorService;
        protected abstract bool IsHome { get; }

        protected override void PerformInit()
        {
            base.PerformInit();
        }

        public Common.CommonTypes.Team Team
        {
            get { return IsHome ? LocalGameFile.Game.HomeTeam.Translate() : LocalGameFile.Game.GuestTeam.Translate(); }
        }

        public List<ToIPlayer> GetPlayersOnIce(int period, int? timeInPeriod)
        {
            var plrinfos = LocalGameFile.Game.TeamForClient.Helper.PoI.GetOnIcePoI(periodNo: period, timeInPeriod: timeInPeriod).ToList();
            var plrs = _PlayerSelectorService.GetAllPlayers(timeInPeriod: timeInPeriod, period: period);
            // Only selected players whose jersey has an on-ice PoI record are kept. A player on
            // ice but missing from the selector is dropped.
            plrs = plrs.Where(x => plrinfos.Any(y => y.PoI.JerseyNo == x.JerseyNumber)).ToList();
            return internalToToIPlayers(sps: plrs, pois: plrinfos, period: period, timeinperiod: timeInPeriod) ?? new List<ToIPlayer>();
        }
        public List<ToIPlayer> GetPlayerInfoByLine(int? linenr, int period, int? timeinperiod)
        {
            var plrinfos = LocalGameFile.Game.TeamForClient.Helper.PoI.GetAllPoI(periodNo: period, timeInPeriod: timeinperiod).ToList();
            var plrs = _PlayerSelectorService.GetAllPlayers(period: period, timeInPeriod: timeinperiod);
            if (linenr != null)
            {
                // When a line is asked for, players with no line are left out. A null linenr
                // returns every player.
                plrs = plrs.Where(x => x.Line != null && (int)x.Line == linenr.Value).ToList();
            }
            return internalToToIPlayers(sps: plrs, pois: plrinfos, period: period, timeinperiod: timeinperiod);
        }

        public int GetPlayersOnIceCount(int period, int? timeinperiod)
        {
            // The on-ice records are filtered again by IsOnIce, so returned records with IsOnIce
            // false are not counted.
            return LocalGameFile.Game.TeamForClient.Helper.PoI.GetOnIcePoI(periodNo: period, timeInPeriod: timeinperiod).Count(x => x.IsOnIce);
        }
        public ToIPlayer GetPlayerOnIceInfo(int jersey, int period, int? timeinperiod)
        {
            // SingleOrDefault throws if two PoI records share the jersey.
            var info = LocalGameFile.Game.TeamForClient.Helper.PoI.GetAllPoI(periodNo: period, timeInPeriod: timeinperiod).SingleOrDefault(x => x.PoI.JerseyNo == jersey);
            // If the selector has no player with this jersey, the result is null even when a PoI
            // record exists.
            var plr = _PlayerSelectorService.GetAllPlayers(timeInPeriod: timeinperiod, period: period).SingleOrDefault(x => x.JerseyNumber == jersey); //so we know basic info about player like name / first name / Starting
            return internalToToIPlayer(plr: plr, info: info, period: period, timeinperiod: timeinperiod);
        }

        public OutOfGame GetPlayerOutOfGame(int jersey, int period, int? timeinperiod)
        {
            // A missing time becomes 0. A null type matches any kind of out-of-game.
            var oog = LocalGameFile.Game.TeamForClient.Helper.Player.GetCurrentOutOfGame(jerseyNo: jersey, periodNo: period, timeInPeriod: timeinperiod ?? 0, type: null);
            return oog?.Translate();
        }

        public List<ToIPlayer> TranslateToToIPlayers(List<SelectedPlayer> plrs, int period, int? timeinperiod)
        {
            // PoI records are narrowed to the given jerseys before the join, so any other jersey's
            // records are ignored.
            var pois = LocalGameFile.Game.TeamForClient.Helper.PoI.GetAllPoI(periodNo: period, timeInPeriod: timeinperiod).Where(x => plrs.Any(p => p.JerseyNumber == x.PoI.JerseyNo)).ToList();
            return internalToToIPlayers(sps: plrs, pois: pois, period: period, timeinperiod: timeinperiod);
        }

        /// <summary>
        /// The objects passed in are changed in place and the same list is returned. enablplrs
        /// narrows the selector's players, so passed players outside that set get empty OnIceInfo
        /// and PlayerInfo.
        /// </summary>
        public List<T> UpdateToIPlayer<T>(List<T> plrs, int period, int? timeinperiod, EnabledSelectPlayers enablplrs = default(EnabledSelectPlayers)) where T : ToIPlayer
        {
            var pois = LocalGameFile.Game.TeamForClient.Helper.PoI.GetAllPoI(periodNo: period, timeInPeriod: timeinperiod).ToList();
            var players = _PlayerSelectorService.GetAllPlayers(enabledsel: enablplrs, period: period, timeInPeriod: timeinperiod);
            pois = pois.Where(x => players.Any(sp => sp.JerseyNumber == x.PoI.JerseyNo)).ToList();
            plrs = internalUpdateToIPlayers<T>(sps: plrs, pois: pois, period: period, timeinperiod: timeinperiod);
            return plrs;
        }

        public List<ToIPlayer> GetStartingPlayers(int period)
        {
            var ret = IsHome ? CallGame(g => g.HomeTeam.Players.Where(x => x.IsPlayingInGame && x.Starting)) : CallGame(g => g.GuestTeam.Players.Where(x => x.IsPlayingInGame && x.Starting));
            // When the game call fails, the result is null rather than an empty list.
            if (ret.HasError)
            {
                return null;
            }
            var selplrs = ret.Value.Select(x => x.TranslateSelectedPlayer()).ToList();
            // The starting players are resolved with no time in period. IsOug then treats an open
            // out-of-game in this period as not yet started.
            return TranslateToToIPlayers(selplrs, period, null);
        }

        private List<T> internalUpdateToIPlayers<T>(List<T> sps, List<PoIInfo> pois, int period, int? timeinperiod) where T : ToIPlayer
        {
            foreach (var sp in sps)
            {
                var poi = pois.SingleOrDefault(p => p.PoI.JerseyNo == sp.Jersey);
                // Each player always gets non-null info objects, because empty ones stand in when
                // no PoI record matches.
                sp.OnIceInfo = poi != null ? poi.PoI.Translate() : new OnIceInfo();
                sp.PlayerInfo =  poi != null ? poi.Translate() : new PlayerInfo();
            }
            sps.ForEach(x => {
                // Jersey must have a value here, because .Value is read for every player whose
                // PlayerInfo is set.
                if(x.PlayerInfo != null)
                x.PlayerInfo.IsOutOfGame = IsOug(GetPlayerOutOfGame(jersey: x.Jersey.Value, period: period, timeinperiod: timeinperiod), period: period, timeinperiod: timeinperiod);
            });
            return sps;
        }
        private ToIPlayer internalToToIPlayer(SelectedPlayer plr, PoIInfo info, int period, int? timeinperiod)
        {
            if(plr == null)
            {
                return null;
            }
            var x = new ToIPlayer(plr);
            x.OnIceInfo = info != null ? info.PoI.Translate() : new OnIceInfo();
            x.PlayerInfo = info != null ? info.Translate() : new PlayerInfo();
            // PlayerInfo is never null at this point, so the out-of-game flag can be set without a
            // check.
            x.PlayerInfo.IsOutOfGame = IsOug(GetPlayerOutOfGame(jersey: plr.JerseyNumber, period: period, timeinperiod: timeinperiod), period: period, timeinperiod: timeinperiod);

            return x;
        }

        private bool IsOug(OutOfGame oog, int? period, int? timeinperiod  )
        {
            // Only an open out-of-game counts. With no period, or the same period, it counts only
            // once its start time is at or before the query time. For an event at period 2, time
            // 300: time 250 gives false, 400 gives true, and a null time gives false because the
            // lifted comparison fails. Any other period gives true.
            if(oog!=null && !oog.IsEnded)
            {
                if (!period.HasValue || period.Value == oog.Period)
                {
                    return oog.TimeInPeriod <= timeinperiod;
                }
                return true;
            }
            return false;
        }

        private List<ToIPlayer> internalToToIPlayers(List<SelectedPlayer> sps, List<PoIInfo> pois, int period, int? timeinperiod)
        {
            // FirstOrDefault takes the first PoI record when a jersey is repeated. The update path
            // uses SingleOrDefault instead, which throws.
            var tmp = sps.Select(sp => new { sp = sp, info = pois.FirstOrDefault(poi => poi.PoI.JerseyNo == sp.JerseyNumber) })
                         .Select(c => internalToToIPlayer(c.sp, c.info, period, timeinperiod));

            return tmp.ToList();
        }
    }
}
