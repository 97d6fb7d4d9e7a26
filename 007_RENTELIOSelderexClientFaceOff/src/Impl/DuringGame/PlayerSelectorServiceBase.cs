using System.Collections.Generic;
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Client.FaceOff.Contracts.DuringGame;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Client.FaceOff.Impl.DuringGame
{
    /// <summary>
    /// Keeps the face-off station's roster of one team (IsHomeTeam, set by the Home and Guest
    /// subclasses) and compares it with the players of the game station.
    /// </summary>
    public abstract class PlayerSelectorService : FaceOffImplementationBase, IPlayerSelectorService
    {
        public bool IsHomeTeam { get; protected set; }

        private List<ChangedPlayer> _DiffPlayers;
        private Team _Team;
        private List<SelectedPlayer> _PlayerList;

        /// <summary>
        /// The roster must be built before the first diff, because diffPlayers compares the game
        /// roster against _PlayerList.
        /// </summary>
        public override void performInit()
        {
            createPlayerList();

            _EventSubscriptionsService.Subscribe<InfoClientEventFilesChanged>(payload => handleEventFilesChanged(payload));

            diffPlayers();
        }

        private void createPlayerList()
        {
            var team = IsHomeTeam ? LocalGameFile.Game.HomeTeam : LocalGameFile.Game.GuestTeam;
            _PlayerList = team.Players.Select(x => x.Translate()).ToList();
        }

        private void handleEventFilesChanged(InfoClientEventFilesChanged payload)
        {
            // Only a new file of the game station can change its roster.
            if (payload.ClientType != ClientEnums.Type.Game)
            {
                return;
            }

            diffPlayers();
        }

        /// <summary>
        /// Compares the players marked as playing in the game station's file with this station's
        /// roster, and records jersey changes, additions and removals in _DiffPlayers.
        /// </summary>
        private void diffPlayers()
        {
            var er = CallGame(g => (IsHomeTeam ? g.HomeTeam : g.GuestTeam).Players.Where(x => x.IsPlayingInGame).ToList());

            // If the game cannot be read, the previous diffs stay as they are and no event is
            // fired.
            if (er.HasError)
            {
                return;
            }

            var gameplrs = er.Value.Select(x => x.TranslateSelectedPlayer()).ToList();

            _DiffPlayers = new List<ChangedPlayer>();

            // Same player with another jersey number
            foreach (var p in _PlayerList.Where(x => gameplrs.Any(gp => gp.Id == x.Id && gp.JerseyNumber != x.JerseyNumber)))
            {
                _DiffPlayers.Add(new ChangedPlayer(p, ChangeType.Edit, gameplrs.Single(gp => gp.Id == p.Id).JerseyNumber));
            }

            // Players of the game that this station does not know yet
            foreach (var p in gameplrs.Where(x => !_PlayerList.Any(sp => sp.Id == x.Id)))
            {
                _DiffPlayers.Add(new ChangedPlayer(p, ChangeType.Add));
            }

            // Players no longer in the game: known players by id, jersey-only players by a jersey
            // number a game player now holds
            foreach (var p in _PlayerList.Where(x => x.Id == 0 && gameplrs.Any(gp => gp.JerseyNumber == x.JerseyNumber) ||
                                                     x.Id != 0 && !gameplrs.Any(gp => gp.Id == x.Id)))
            {
                _DiffPlayers.Add(new ChangedPlayer(p, ChangeType.Delete));
            }

            FireEvent(new PlayerDiffsChangedEvent());
        }

        public Team Team
        {
            get
            {
                // Built on first use and cached from then on.
                if (_Team == null)
                {
                    _Team = IsHomeTeam ? LocalGameFile.Game.HomeTeam.Translate() : LocalGameFile.Game.GuestTeam.Translate();
                }

                return _Team;
            }
        }

        /// <summary>
        /// Copies of the roster, so the flags set here never change the cached list. A player is
        /// in play when the game station lists him as playing and he does not sit a penalty at that
        /// moment; when the game file cannot be read, the copied flags stay as they are.
        /// </summary>
        public IList<SelectedPlayer> GetAllPlayers(int periodNo, int timeInPeriod)
        {
            var players = _PlayerList.Select(x => x.Copy()).ToList();

            var canget = CallGame(g => g.Helper.Time.CanGetTotalTime(periodNo));
            var totaltime = !canget.HasError && canget.Value ? CallGame(g => g.Helper.Time.GetTotalTime(periodNo, timeInPeriod)) : null;

            var playing = CallGame(g => (IsHomeTeam ? g.HomeTeam : g.GuestTeam).Players.Where(x => x.IsPlayingInGame).Select(x => x.Id).ToList());
            var penalized = totaltime != null && !totaltime.HasError
                ? CallGame(g => (IsHomeTeam ? g.HomeTeam : g.GuestTeam).Helper.Penalty.CurrentPenaltiesAtTime(totaltime.Value).Select(x => x.Jersey).ToList())
                : null;

            if (!playing.HasError)
            {
                foreach (var sp in players)
                {
                    sp.IsInPlay = (sp.Id == 0 || playing.Value.Contains(sp.Id)) &&
                                  (penalized == null || penalized.HasError || !penalized.Value.Contains(sp.JerseyNumber));
                }
            }

            return players;
        }

        public void AddPlayer(int jerseynumber, PlayerEnums.Position pos)
        {
            // The duplicate check runs before the range check, so a duplicate number fails with
            // the duplicate message.
            if (_PlayerList.Any(x => x.JerseyNumber == jerseynumber))
            {
                throw new MessageException("Another player does already have jerseyno {0}.", jerseynumber);
            }

            if (jerseynumber < 1 || jerseynumber > 99)
            {
                throw new MessageException("Please enter a valid jersey number between 1-99");
            }

            // Jersey-only players get Id 0, which marks them as local additions that DeletePlayer
            // may remove.
            _PlayerList.Add(SelectedPlayer.ConstructJerseyOnly(jerseynumber, pos));
        }

        public void DeletePlayer(int jerseynumber)
        {
            // Only locally added players (Id 0) can be deleted.
            var p = _PlayerList.SingleOrDefault(x => x.Id == 0 && x.JerseyNumber == jerseynumber);
            if (p == null)
            {
                throw new MessageException("You cannot delete player with jerseynumber {0}", jerseynumber);
            }

            _PlayerList.Remove(p);
        }

        public ExecutionResult GetPlayerDiffs()
        {
            // Before the first diff has run, an empty result is returned.
            if (_DiffPlayers == null)
            {
                return new ExecutionResult();
            }

            return _DiffPlayers.ToDiffER(Team, j => LocalGameFile.Game.Helper.Event.PlayerHasEvents(j));
        }

        public void AcceptPlayerDiffs()
        {
            if (_DiffPlayers != null && _DiffPlayers.Count > 0)
            {
                // After writing, the roster is rebuilt from the face-off file, then the diff runs
                // again so the accepted differences are no longer reported.
                LocalGameFileWriter.WritePlayers(Team.Id, _DiffPlayers);

                createPlayerList();
                FireEvent(new SelectedPlayersChangedEvent());

                diffPlayers();
            }
        }
    }
}
