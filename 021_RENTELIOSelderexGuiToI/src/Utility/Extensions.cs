/*
 * Appends ShiftPlayer entries to a shift list from a SelectedPlayer or a ToIPlayer. A null player
 * adds nothing; otherwise each call appends one new entry without checking for duplicates, and out
 * entries set only the jersey number.
 */
using System.Collections.Generic;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.ToI.Types.Events;
using RENTELIO.Selderex.Client.ToI.Types.Player;

namespace RENTELIO.Selderex.Gui.ToI.Utility
{
	public static class Extensions
	{
		/// <summary>
		/// An explicit pos wins over PositionInGame; e.g. jersey 17 with repJersey 9 yields
		/// JerseyNo 17, the player's position and ReplacesJerseyNo 9.
		/// </summary>
		public static void AddIn(this List<ShiftPlayer> list, SelectedPlayer plr, PlayerEnums.Position? pos = null, int? repJersey = null)
		{
			if (plr == null) return;
			list.internalAddIn(plr.JerseyNumber, pos ?? plr.PositionInGame, repJersey);
		}
		public static void AddIn(this List<ShiftPlayer> list, ToIPlayer plr, PlayerEnums.Position? pos = null, int? repJersey = null)
		{
			if (plr == null) return;
			// The jersey number comes from the wrapped Player when it is present, else from
			// Jersey; position falls back to Player's, so it stays null when Player is null and no
			// pos is given.
			list.internalAddIn(plr.Player?.JerseyNumber ?? plr.Jersey.Value, pos ?? plr.Player?.PositionInGame, repJersey);
		}

		public static void AddInOrTodo(this List<ShiftPlayer> list, SelectedPlayer plr, PlayerEnums.Position? pos = null, int? repJersey = null)
		{
			if (plr == null) return;
			// Unlike AddIn, there is no fallback to PositionInGame: Position stays null unless pos
			// is passed.
			list.internalAddIn(plr.JerseyNumber, pos, repJersey);
		}
		public static void AddOutOrTodo(this List<ShiftPlayer> list, SelectedPlayer plr)
		{
			if (plr == null) return;
			list.internalAddOut(plr.JerseyNumber);
		}
		private static void internalAddIn(this List<ShiftPlayer> list, int jersey, PlayerEnums.Position? pos, int? repJersey = null)
		{
			var sp = new ShiftPlayer
			{
				JerseyNo = jersey,
				Position = pos,
				ReplacesJerseyNo = repJersey,
			};
			list.Add(sp);
		}
		private static void internalAddOut(this List<ShiftPlayer> list, int jersey)
		{
			var sp = new ShiftPlayer
			{
				JerseyNo = jersey,
			};
			list.Add(sp);
		}
		public static void AddOut(this List<ShiftPlayer> list, SelectedPlayer plr)
		{
			if (plr == null) return;
			list.internalAddOut(plr.JerseyNumber);
		}
		public static void AddOut(this List<ShiftPlayer> list, ToIPlayer plr)
		{
			if (plr == null) return;
			list.internalAddOut(plr.Player?.JerseyNumber ?? plr.Jersey.Value);
		}
	}
}
