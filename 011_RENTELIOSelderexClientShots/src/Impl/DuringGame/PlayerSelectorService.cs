/*
 * Keeps an editable roster for one side of a game, home or guest as chosen by IsHomeTeam, and
 * compares it with the game client's roster. performInit builds _PlayerList from the local game
 * file, subscribes to file-change events, and computes _DiffPlayers. The diff is recomputed
 * whenever game-client files change, and PlayerDiffsChangedEvent is fired each time.
 * AcceptPlayerDiffs writes the diffs to the local game file, rebuilds the list and diffs again.
 * The time-based GetAllPlayers overloads return copies whose IsInPlay and IsOnIce flags come from
 * game-helper queries, so callers never change the cached list through them.
 */
using System.Collections.Generic;
using System.Linq;
using Prism.Events;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Types.Infrastructure;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Client.Shots.Impl.DuringGame
{
    public class PlayerSelectorService : ShotImplementationBase, Contracts.IPlayerSelectorService
    {
        /// <summary>
        /// Chooses which team every method reads and writes, so it has to be set before performInit
        /// and before Team is first read.
        /// </summary>
        public bool IsHomeTeam { get; protected set; }

        /// <summary>
        /// Null until the first diff runs, and GetPlayerDiffs returns an empty result in that case.
        /// </summary>
        private List<ChangedPlayer> _DiffPlayers;
        private Team _Team;

        private List<SelectedPlayer> _PlayerList;

        public PlayerSelectorService()
        {
        }

        /// <summary>
        /// The list is built first because diffPlayers reads it through GetAllPlayers.
        /// </summary>
        protected override void performInit()
        {
            createPlayerList();

            _EventSubscriptionsService.Subscribe<InfoClientEventFilesChanged>
                (payload => { handleEventFilesChanged(payload); });

            diffPlayers();
        }

        private void createPlayerList()
        {
            if (IsHomeTeam)
            {
                _PlayerList = LocalGameFile.Game.HomeTeam.Players
                    .Select(x => x.Translate()).ToList();
            }
            else
            {
                _PlayerList = LocalGameFile.Game.GuestTeam.Players
                    .Select(x => x.Translate()).ToList();
            }
        }


        private void handleEventFilesChanged(InfoClientEventFilesChanged payload)
        {
            // Only file changes of the game client trigger a new diff, since the diff reads its roster.
            if (payload.ClientType != ClientEnums.Type.Game)
            {
                return;
            }

            diffPlayers();
        }


        /// <summary>
        /// Rebuilds _DiffPlayers from scratch. If CallGame reports an error, it returns early and
        /// keeps the previous diffs without firing the event.
        /// </summary>
        private void diffPlayers()
        {
            var er = CallGame(g =>
            {
                if (IsHomeTeam)
                {
                    return g.HomeTeam.Players.Where(x => x.IsPlayingInGame);
                }

                return g.GuestTeam.Players.Where(x => x.IsPlayingInGame);
            });

            if (er.HasError)
            {
                return;
            }

            // gameplrs is a deferred query, so every Any and Single below runs the translation
            // again.
            var gameplrs = er.Value.Select(x => x.TranslateSelectedPlayer());

            // With All this is the live _PlayerList and not a copy.
            var shotplrs = GetAllPlayers(EnabledSelectPlayers.All);

            _DiffPlayers = new List<ChangedPlayer>();

            // Changed Players
            foreach (var p in shotplrs
                         .Where(x => gameplrs.Any(sp => sp.Id == x.Id && sp.JerseyNumber != x.JerseyNumber))
                         .Select(x => new {ShotP = x, GameP = gameplrs.Single(gp => gp.Id == x.Id)}))
            {
                // Example: a local player with Id 7 and jersey 12 against a game player with Id 7
                // and jersey 21 gives an Edit carrying 21.
                _DiffPlayers.Add(new ChangedPlayer(p.ShotP, ChangeType.Edit, p.GameP.JerseyNumber));
            }


            // Added gameplrs (They should be added to shotplrs)
            foreach (var p in gameplrs.Where(x => !shotplrs.Any(sp => sp.Id == x.Id)).ToList())
            {
                _DiffPlayers.Add(new ChangedPlayer(p, ChangeType.Add));
            }

            //Removed gameplrs (They should be removed from shotplrs)
            foreach (var p in shotplrs.Where(x => x.Id == 0 && gameplrs.Any(gp => gp.JerseyNumber == x.JerseyNumber) ||
                                                  x.Id != 0 && !gameplrs.Any(gp => gp.Id == x.Id)))
            {
                _DiffPlayers.Add(new ChangedPlayer(p, ChangeType.Delete));
            }


            FireEvent(new PlayerDiffsChangedEvent());
        }

        /// <summary>
        /// With both period and time it asks for the goalkeeper at that moment, otherwise for the
        /// last one. If the game call fails, it falls back to the first local goalkeeper marked
        /// IsInPlay, or null.
        /// </summary>
        private int? getGKOnIceOrLast(int? period, int? gametime)
        {
            ExecutionResult<RENTELIO.Statistics.SingleGame.Game.Domain.Player> gk = null;

            if (IsHomeTeam)
            {
                if (gametime.HasValue && period.HasValue)
                {
                    gk = CallGame(g => g.HomeTeam.Helper.Goalkeeper.GetLastGKAt(period.Value, gametime.Value));
                }
                else
                {
                    gk = CallGame(g => g.HomeTeam.Helper.Goalkeeper.GetLastGK(true));
                }
            }
            else
            {
                if (gametime.HasValue && period.HasValue)
                {
                    gk = CallGame(g => g.GuestTeam.Helper.Goalkeeper.GetLastGKAt(period.Value, gametime.Value));
                }
                else
                {
                    gk = CallGame(g => g.GuestTeam.Helper.Goalkeeper.GetLastGK(true));
                }
            }


            if (gk.HasError)
            {
                var result = _PlayerList.FirstOrDefault(x => x.IsGK && x.IsInPlay);
                return result?.Id;
            }

            return gk.Value?.Id;
        }

        /// <summary>
        /// Works on copies of _PlayerList. The goalkeeper lookup here passes no time, so it always
        /// takes the last goalkeeper whatever gametime is.
        /// </summary>
        private List<SelectedPlayer> getUpdatedPlayersInPlay(int? gametime)
        {
            var players = _PlayerList.Select(x => x.Copy()).ToList();

            var gk = getGKOnIceOrLast(null, null);

            ExecutionResult<bool> er = null;


            foreach (var sp in players)
            {
                if (IsHomeTeam)
                {
                    er = CallGame(g => g.HomeTeam.Helper.Player.PlayerIsInPlay(sp.Id, gametime));
                }
                else
                {
                    er = CallGame(g => g.GuestTeam.Helper.Player.PlayerIsInPlay(sp.Id, gametime));
                }

                // When the call fails, the copied IsInPlay value is kept.
                if (er != null && !er.HasError)
                {
                    sp.IsInPlay = er.Value;
                }

                // Only the matching goalkeeper is set on ice, and every other IsOnIce value stays
                // as copied.
                if (gk.HasValue && sp.Id == gk.Value && sp.PositionInGame == PlayerEnums.Position.GK)
                {
                    sp.IsOnIce = true;
                }
            }

            return players;
        }

        /// <summary>
        /// The period and time in period are turned into a total game time for the in-play check.
        /// If the game cannot compute that for the period, totaltime stays null and PlayerIsInPlay
        /// receives null.
        /// </summary>
        private List<SelectedPlayer> getUpdatedPlayersInPlay(int period, int timeinperiod)
        {
            var players = _PlayerList.Select(x => x.Copy()).ToList();

            int? totaltime = null;

            var canget = CallGame(x => x.Helper.Time.CanGetTotalTime(period));
            if (canget != null && !canget.HasError && canget.Value)
            {
                var er = CallGame(g => g.Helper.Time.GetTotalTime(period, timeinperiod));
                totaltime = er.HasError ? (int?) null : er.Value;
            }


            // The goalkeeper lookup gets the raw period and time in period, not the converted
            // total.
            var gk = getGKOnIceOrLast(period, timeinperiod);


            ExecutionResult<bool> inplay = null;

            foreach (var sp in players)
            {
                if (IsHomeTeam)
                {
                    inplay = CallGame(g => g.HomeTeam.Helper.Player.PlayerIsInPlay(sp.Id, totaltime));
                }
                else
                {
                    inplay = CallGame(g => g.GuestTeam.Helper.Player.PlayerIsInPlay(sp.Id, totaltime));
                }

                if (inplay != null && !inplay.HasError)
                {
                    sp.IsInPlay = inplay.Value;
                }

                if (gk.HasValue && sp.Id == gk.Value && sp.PositionInGame == PlayerEnums.Position.GK)
                {
                    sp.IsOnIce = true;
                }
            }


            return players;
        }

        /// <summary>
        /// Translated once from the local game file and cached for the lifetime of the service.
        /// </summary>
        public Team Team
        {
            get
            {
                if (_Team == null)
                {
                    _Team = IsHomeTeam ? LocalGameFile.Game.HomeTeam.Translate() : LocalGameFile.Game.GuestTeam.Translate();
                }

                return _Team;
            }
        }

        /// <summary>
        /// The checks run in order: duplicate jersey, then the range 1 to 99, then the cap of 5
        /// goalkeepers for GK or 25 players for any other position. The first check that fails
        /// throws a MessageException and the list stays unchanged.
        /// </summary>
        public void AddPlayer(int jerseynumber, PlayerEnums.Position pos)
        {
            if (_PlayerList.Any(x => x.JerseyNumber == jerseynumber))
            {
                throw new MessageException("Another player does already have jerseyno {0}.", jerseynumber);
            }


            if (jerseynumber < 1 || jerseynumber > 99)
            {
                throw new MessageException("Please enter a valid jersey number between 1-99");
            }

            if (pos == PlayerEnums.Position.GK)
            {
                if (_PlayerList.Count(x => x.IsGK) >= 5)
                {
                    throw new MessageException("Max numbers of gk is 5");
                }
            }

            if (pos != PlayerEnums.Position.GK)
            {
                if (_PlayerList.Count(x => x.IsPlayer) >= 25)
                {
                    throw new MessageException("Max number of players is 25");
                }
            }

            var p = SelectedPlayer.ConstructJerseyOnly(jerseynumber, pos);
            _PlayerList.Add(p);
        }

        /// <summary>
        /// Only entries with Id 0 can be removed. Because AddPlayer rejects duplicate jerseys,
        /// SingleOrDefault finds at most one entry.
        /// </summary>
        public void DeletePlayer(int jerseynumber)
        {
            var p = _PlayerList.SingleOrDefault(x => x.Id == 0 && x.JerseyNumber == jerseynumber);
            if (p == null)
            {
                throw new MessageException("You cannot delete player with jerseynumber {0}", jerseynumber);
            }

            _PlayerList.Remove(p);
        }

        /// <summary>
        /// OnlyPlayers and OnlyGK return new filtered lists, but All returns _PlayerList itself.
        /// </summary>
        public IList<SelectedPlayer> GetAllPlayers(EnabledSelectPlayers enabled)
        {
            if (enabled == EnabledSelectPlayers.OnlyPlayers)
            {
                return _PlayerList.Where(x => x.IsPlayer).ToList();
            }

            if (enabled == EnabledSelectPlayers.OnlyGK)
            {
                return _PlayerList.Where(x => x.IsGK).ToList();
            }

            return _PlayerList;
        }


        public IList<SelectedPlayer> GetAllPlayers(EnabledSelectPlayers enabled, int period, int? timeinperiod)
        {
            return internalGetAllPlayers(enabled, period, timeinperiod);
        }


        public IList<SelectedPlayer> GetAllPlayers(EnabledSelectPlayers enabled, int? gametime)
        {
            return internalGetAllPlayers(enabled, gametime);
        }


        /// <summary>
        /// When gametime is null, period is ignored and the gametime overload runs with null.
        /// </summary>
        public IList<SelectedPlayer> internalGetAllPlayers(EnabledSelectPlayers enabled, int period,
            int? gametime)
        {
            var players = gametime.HasValue
                ? getUpdatedPlayersInPlay(period, gametime.Value)
                : getUpdatedPlayersInPlay(null);

            if (enabled == EnabledSelectPlayers.OnlyPlayers)
            {
                return players.Where(x => x.IsPlayer).ToList();
            }

            if (enabled == EnabledSelectPlayers.OnlyGK)
            {
                return players.Where(x => x.IsGK).ToList();
            }

            return players;
        }

        public IList<SelectedPlayer> internalGetAllPlayers(EnabledSelectPlayers enabled, int? gametime)
        {
            var players = getUpdatedPlayersInPlay(gametime);

            if (enabled == EnabledSelectPlayers.OnlyPlayers)
            {
                return players.Where(x => x.IsPlayer).ToList();
            }

            if (enabled == EnabledSelectPlayers.OnlyGK)
            {
                return players.Where(x => x.IsGK).ToList();
            }

            return players;
        }


        /// <summary>
        /// The callback passes each value that ToDiffER gives it to the local game file's
        /// PlayerHasEvents helper.
        /// </summary>
        public ExecutionResult GetPlayerDiffs()
        {
            var er = new ExecutionResult();

            if (_DiffPlayers == null)
            {
                return er;
            }

            return _DiffPlayers.ToDiffER(Team, j =>
            {
                return LocalGameFile.Game.Helper.Event.PlayerHasEvents(j);
            });
        }


        /// <summary>
        /// Does nothing when no diffs are pending. After writing, it rebuilds the list from the
        /// local game file, tells listeners that the selection changed, and then diffs again so
        /// _DiffPlayers reflects the rewritten roster.
        /// </summary>
        public void AcceptPlayerDiffs()
        {
            if (_DiffPlayers != null && _DiffPlayers.Count > 0)
            {
                LocalGameFileWriter.WritePlayers(Team.Id, _DiffPlayers);


                createPlayerList();
                FireEvent(new SelectedPlayersChangedEvent());

                diffPlayers();
            }
        }
    }
}
