/*
 * Keeps the roster of one side of a game, home or guest as chosen by the derived class, and
 * compares it with the live game record to find pending edits, additions and deletions.
 * PerformInit builds the roster from the local game file, subscribes to file-change notifications
 * and computes the first diff. Each later Game-client file change recomputes the diff and raises
 * SelectedPlayersChangedEvent. Query methods filter the roster by role and, given a period and
 * time, set each player's in-play flag from the game record. Save and AcceptPlayerDiffs write
 * changes to the local file, rebuild the roster and raise SelectedPlayersChangedEvent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Prism.Events;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Types.Infrastructure.Messages;
using Position = RENTELIO.Base.Enums.PlayerEnums.Position;

namespace RENTELIO.Selderex.Client.ToI.Impl.DuringGame
{
	internal abstract class PlayerSelectorService : ClientBase, IPlayerSelectorService
	{
		/// <summary>
		/// AddPlayer checks this cap only for non-goalkeepers, counting existing entries whose
		/// IsPlayer is true.
		/// </summary>
		private const int MaxSkaterCount = 25;

		/// <summary>
		/// Working roster. AddPlayer and DeletePlayer change it in memory only, and
		/// CreatePlayerList replaces it from the local game file.
		/// </summary>
		private List<SelectedPlayer> _PlayerList;
		private List<ChangedPlayer> _DiffPlayers;
		/// <summary>
		/// Player ids listed here are removed from _DiffPlayers at the end of DiffPlayers. Save
		/// creates the list if it is null.
		/// </summary>
		private List<int> _PlayerChangesByToi;
		private Team _Team;

		protected abstract bool IsHome { get; }
		private global::RENTELIO.Statistics.SingleGame.ToI.Domain.Team DomainTeam
		{
			get { return (this.IsHome ? LocalGameFile.Game.HomeTeam : LocalGameFile.Game.GuestTeam); }
		}
		public Team Team
		{
			// The team is translated once and cached, so later changes to the domain team are not
			// reflected here.
			get { return this._Team ?? (this._Team = this.DomainTeam.Translate()); }
		}

		public PlayerSelectorService()
		{

		}

		protected override void PerformInit()
		{
			CreatePlayerList();
			// The roster must exist before DiffPlayers runs, because the diff reads it through
			// GetAllPlayers.
			this.EventSubscriptionsService.Subscribe<InfoClientEventFilesChanged>(HandleEvent);

			DiffPlayers();
		}



		private void HandleEvent(InfoClientEventFilesChanged payload)
		{
			// File changes from other client types are ignored.
			if (payload.ClientType == global::RENTELIO.Base.Enums.ClientEnums.Type.Game)
			{
				DiffPlayers();
				this.FireEvent(new SelectedPlayersChangedEvent());
			}
		}

		private void CreatePlayerList()
		{
			_PlayerList = DomainTeam.Players.Select(x => x.Translate()).ToList();
		}

		private void DiffPlayers()
		{
			this._DiffPlayers = new List<ChangedPlayer>();
			// If the game call fails, the method returns with an empty diff list and
			// PlayerDiffsChangedEvent is not fired.
			var gamefuRes = this.CallGame(g => this.IsHome ? g.HomeTeam.Players.Where(x => x.IsPlayingInGame) : g.GuestTeam.Players.Where(x => x.IsPlayingInGame));
			if (gamefuRes.HasError)
			{
				return;
			}
			var gameplrs = gamefuRes.Value.Select(x => x.TranslateSelectedPlayer());
			var shotplrs = GetAllPlayers(EnabledSelectPlayers.All, null, null);

			this._DiffPlayers = new List<ChangedPlayer>();

			// An edit means the same Id appears on both sides with a different jersey. The new
			// jersey is taken from the game record.
			foreach (var p in shotplrs.Where(x => gameplrs.Any(sp => sp.Id == x.Id && sp.JerseyNumber != x.JerseyNumber)).Select(x => new
			{
				GameP = gameplrs.Single(gp => gp.Id == x.Id),
				ShotP = x
			}))
			{
				this._DiffPlayers.Add(new ChangedPlayer(p.ShotP, ChangeType.Edit, p.GameP.JerseyNumber));
			}
			// Players in the game record that this roster lacks are reported as additions.
			foreach (var nP in gameplrs.Where(x => !shotplrs.Any(sp => sp.Id == x.Id)).ToList())
			{
				this._DiffPlayers.Add(new ChangedPlayer(nP, ChangeType.Add));
			}

			// Players added locally have Id 0, so they are matched to the game record by jersey
			// number and removed once a game player holds their jersey; players with a real Id are
			// removed when that Id is missing from the game record.
			foreach (var nP in shotplrs.Where(x => (x.Id == 0 && gameplrs.Any(gp => gp.JerseyNumber == x.JerseyNumber)) || (x.Id != 0 && !gameplrs.Any(gp => gp.Id == x.Id))))
			{
				// Example: a local entry with Id 0 and jersey 17, plus a game player with Id 42
				// and jersey 17, gives an Add for player 42 and a Delete for the local entry.
				this._DiffPlayers.Add(new ChangedPlayer(nP, ChangeType.Delete));
			}
			if (this._PlayerChangesByToi != null && this._PlayerChangesByToi.Any())
			{
				this._DiffPlayers = this._DiffPlayers.Where(x => !this._PlayerChangesByToi.Contains(x.Player.Id)).ToList();
			}

			this.FireEvent(new PlayerDiffsChangedEvent());
		}

		public List<SelectedPlayer> GetAllPlayers(EnabledSelectPlayers plrs, int? period, int? timeinperiod)
		{
			List<SelectedPlayer> players = null;
			if (plrs == EnabledSelectPlayers.All)
			{
				players = this._PlayerList;
			}
			if (plrs == EnabledSelectPlayers.OnlyGK)
			{
				players = this._PlayerList.Where(x => x.IsGK).ToList();
			}
			if (plrs == EnabledSelectPlayers.OnlyPlayers)
			{
				players = this._PlayerList.Where(x => !x.IsGK).ToList();
			}
			// The time is shifted by one, so 59 becomes 60. Without a time it is 0, which is used
			// only when a period is given.
			var tottime = timeinperiod.HasValue ? (timeinperiod.Value + 1) : 0;
			// Without a period the in-play flags are left as they are. Either way the result is
			// sorted by jersey number.
			return (period.HasValue ? updatePlayers(players, period.Value, tottime) : players).OrderBy(x => x.JerseyNumber).ToList();
		}

		/// <summary>
		/// If total time cannot be computed, or any exception occurs, the unmodified goalkeepers
		/// (IsGK) are returned. Otherwise copies are filtered by PositionInGame, so updating
		/// IsInPlay does not change _PlayerList.
		/// </summary>
		public List<SelectedPlayer> GetAllGoalkeepers(int period, int timeinperiod)
		{
			try
			{
				var resIsPos = this.CallGame(x => x.Helper.Time.CanGetTotalTime(period));
				if (resIsPos == null || resIsPos.HasError || !resIsPos.Value)
				{
					return this._PlayerList.Where(x => x.IsGK).ToList();
				}

				var resgametot = this.CallGame(x => x.Helper.Time.GetTotalTime(period, timeinperiod));
				if (resgametot == null)
				{
					return this._PlayerList.Where(x => x.IsGK).ToList();
				}

				var players = _PlayerList.Select(x => x.Copy()).Where(x => x.PositionInGame == Position.GK).ToList();

				return updatePlayers(players, period, timeinperiod);
			}
			catch (Exception)
			{
				return this._PlayerList.Where(x => x.IsGK).ToList();
			}
		}

		/// <summary>
		/// Same flow as GetAllGoalkeepers but for non-goalkeepers. Note that every fallback path
		/// returns the whole roster list itself.
		/// </summary>
		public List<SelectedPlayer> GetAllPlayers(int periodNo, int timeInPeriod)
		{
			try
			{
				var resIsPos = this.CallGame(x => x.Helper.Time.CanGetTotalTime(periodNo));
				if (resIsPos == null || resIsPos.HasError || !resIsPos.Value)
				{
					return this._PlayerList;
				}

				var resgametot = this.CallGame(x => x.Helper.Time.GetTotalTime(periodNo, timeInPeriod));
				if (resgametot == null)
				{
					return this._PlayerList;
				}

				var players = _PlayerList.Select(x => x.Copy()).Where(x => x.PositionInGame != Position.GK).ToList();

				return updatePlayers(players, periodNo, timeInPeriod);
			}
			catch (Exception)
			{
				return this._PlayerList;
			}
		}

		/// <summary>
		/// Sets IsInPlay in place on the given objects. A player whose query fails is treated as in
		/// play. If total time is unavailable, the list is returned unchanged. An exception ends
		/// the loop and returns the list as updated so far.
		/// </summary>
		private List<SelectedPlayer> updatePlayers(List<SelectedPlayer> plrs, int periodNo, int timeinperiod)
		{
			try
			{
				var resIsPos = this.CallGame(x => x.Helper.Time.CanGetTotalTime(periodNo));
				if (resIsPos == null || resIsPos.HasError || !resIsPos.Value)
				{
					return plrs;
				}

				var resgametot = this.CallGame(x => x.Helper.Time.GetTotalTime(periodNo, timeinperiod));

				ExecutionResult<bool> res = null;

				foreach (var sp in plrs)
				{
					if (this.IsHome)
					{
						res = this.CallGame(g => g.HomeTeam.Helper.Player.PlayerIsInPlay(sp.Id, resgametot.Value));
					}
					else
					{
						res = this.CallGame(g => g.GuestTeam.Helper.Player.PlayerIsInPlay(sp.Id, resgametot.Value));
					}

					if (res != null && !res.HasError)
					{
						sp.IsInPlay = res.Value;
					}
					else
					{
						sp.IsInPlay = true;
					}
				}
			}
			catch (Exception) { }

			return plrs;
		}

		/// <summary>
		/// Checks run in this order: duplicate jersey, then the 1-99 range, then the skater cap.
		/// The new entry is built from the jersey alone and exists only in memory until written.
		/// </summary>
		public void AddPlayer(int jerseynumber, Position pos, int? line)
		{
			if (this._PlayerList.Any(x => x.JerseyNumber == jerseynumber))
			{
				throw new MessageException("Another player does already have jerseyno {0}.", jerseynumber);
			}
			if (jerseynumber < 1 || jerseynumber > 99)
			{
				throw new MessageException("Please enter a valid jersey number between 1-99");
			}

			if (pos != Position.GK && this._PlayerList.Count(x => x.IsPlayer) >= MaxSkaterCount)
			{
				throw new MessageException("Max number of players is {0}", MaxSkaterCount);
			}

			var plr = SelectedPlayer.ConstructJerseyOnly(jerseynumber, pos, line);
			this._PlayerList.Add(plr);
			this.FireEvent(new SelectedPlayersChangedEvent());
		}

		public void Save(List<ChangedPlayer> plrs, bool addAsOverrided)
		{
			if (this._PlayerChangesByToi == null)
				this._PlayerChangesByToi = new List<int>();

			// CreatePlayerList rebuilds the roster from the local game file, so players held only
			// in memory are replaced.
			this.LocalGameFileWriter.WritePlayers(this.Team.Id, plrs);

			this.CreatePlayerList();
			this.FireEvent(new SelectedPlayersChangedEvent());
		}

		public ChangedPlayer CreateChangePlayer(SelectedPlayer plr, int? newjersey = null, int? newline = null, int? newpos = null)
		{
			// Any value not supplied is taken from the player. When newline is omitted, plr.Line
			// must have a value.
			return new ChangedPlayer(plr, ChangeType.Edit) { NewJerseyNumber = newjersey.HasValue ? newjersey.Value : plr.JerseyNumber, NewLine = newline ?? plr.Line.Value.ToId(), NewPosition = (Position?)newpos ?? plr.PositionInGame };
		}

		public ExecutionResult GetDiffs(List<ChangedPlayer> plrs)
		{
			return plrs.ToDiffER(Team, jersey => this.LocalGameFile.Game.Helper.Event.PlayerHasEvents(jersey));
		}
		public void DeletePlayer(int jerseynumber)
		{
			// Only entries with Id 0 can be removed here. A jersey that matches none of them
			// throws.
			var player = this._PlayerList.SingleOrDefault(x => x.Id == 0 && x.JerseyNumber == jerseynumber);
			if (player == null)
			{
				throw new MessageException("You cannot delete player with jerseynumber {0}", jerseynumber);
			}

			this._PlayerList.Remove(player);
		}

		public ExecutionResult GetPlayerDiffs()
		{
			return this._DiffPlayers.ToDiffER(Team, jersey => this.LocalGameFile.Game.Helper.Event.PlayerHasEvents(jersey));
		}
		/// <summary>
		/// The pending diffs are dropped without writing anything; they return on the next
		/// recomputation.
		/// </summary>
		public void CleanDiffList()
		{
			this._DiffPlayers = new List<ChangedPlayer>();
		}

		public void AcceptPlayerDiffs()
		{
			if (this._DiffPlayers == null || this._DiffPlayers.Count == 0)
			{
				return;
			}
			// After the write and rebuild, DiffPlayers runs again, so accepted changes no longer
			// show as pending.
			LocalGameFileWriter.WritePlayers(this.Team.Id, this._DiffPlayers);
			this.CreatePlayerList();
			this.FireEvent(new SelectedPlayersChangedEvent());
			DiffPlayers();
		}
	}
}
