/*
 * Writes the game-sheet sections of a report as nested XML elements through an XmlWriter.
 * writeGameStatistics opens the GameStatistics element, fills it with game totals, then writes
 * period statistics and calls the game-sheet helpers in a fixed order. Most of those helpers
 * return at once unless _ReportIsGameSheet is set. The shootout grid places shots down each column
 * using getGWSPosition, and getGWSResult leaves its running score in the homegoalsgws and
 * guestgoalsgws fields. writeGKChangedEvent and writeGoalEvent each write one element for a single
 * displayed event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using RENTELIO.Base.Extensions;
using RENTELIO.Base.Enums;
using RENTELIO.Statistics.SingleGame.Game.Domain.Events;
using Game = RENTELIO.Statistics.SingleGame.Game.Domain.Game;
using Player = RENTELIO.Statistics.SingleGame.Game.Domain.Player;
using D = RENTELIO.Statistics.SingleGame;
using System.Data;
using RENTELIO.Statistics.SingleGame.Game.Display;
using RENTELIO.Statistics.SingleGame.Game.Domain;
using RENTELIO.Statistics.SingleGame.Shots.Domain;
using RENTELIO.Statistics.SingleGame.Game.Statistics;
using RENTELIO.Types.Extensions;
using RENTELIO.Types.Enums;

namespace RENTELIO.Reports.ReportCreator
{
	public partial class ReportXMLCreator
	{
		/// <summary>
		/// Emits ten blank EmptyNote placeholders with Sort 1 to 10, always flagged as present, so
		/// the game sheet has fixed empty rows.
		/// </summary>
		private void writeEmptyNotes(XmlWriter xw)
		{
			if (!_ReportIsGameSheet)
			{
				return;
			}

			int maxEmptyNotes = 10;

			xw.WriteStartElement("EmptyNotes");
			xw.WriteAttribute("GameHasEmptyNotes", 1);
			for (int i = 0; i < maxEmptyNotes; i++)
			{
				xw.WriteStartElement("EmptyNote");
				xw.WriteAttribute("Sort", i + 1);
				xw.WriteEndElement();
			}
			xw.WriteEndElement();
		}

		private void writeExplanations(XmlWriter xw)
		{
			if (!_ReportIsGameSheet)
			{
				return;
			}

			xw.WriteStartElement("Explanations");
			xw.WriteAttribute("DisplayExplanations", false);
			xw.WriteEndElement();
		}

		/// <summary>
		/// Lists every offence of the game's penalty group in ascending Code order, with a 1-based
		/// Sort counter that follows that order.
		/// </summary>
		private void writePenaltyCodes(XmlWriter xw)
		{
			if (!_ReportIsGameSheet)
			{
				return;
			}

			xw.WriteStartElement("Penaltycodes");
			int sort = 1;
			foreach (var penalty in _Game.Setup.PenaltyGroup.Offences.OrderBy(x => x.Code))
			{
				xw.WriteStartElement("Penaltycode");
				xw.WriteAttribute("Sort", sort++);
				xw.WriteAttribute("Abbreviation", penalty.OffenceName);
				xw.WriteAttribute("Explanation", penalty.Description);
				// Single-digit codes get a leading zero, so 7 becomes "07" while 12 stays "12".
				xw.WriteAttribute("Code", 
					penalty.Code >= 10 ? penalty.Code.ToString() : string.Format("0{0}",penalty.Code));
				xw.WriteEndElement();
			}
			xw.WriteEndElement();
		}

		/// <summary>
		/// Writes exactly ten GoalkeeperChange rows: changes past the tenth are not written, and
		/// missing ones become blank rows. When the list is null, no GoalkeeperChanges element is
		/// written at all.
		/// </summary>
		private void writeGoalkeeperChanges(XmlWriter xw)
		{
			if (!_ReportIsGameSheet)
			{
				return;
			}

			if (_GoalieChangeList == null)
			{
				return;
			}

			xw.WriteStartElement("GoalkeeperChanges");

			int maxGoalkeeperChanges = 10;
			for (int i = 0; i < maxGoalkeeperChanges; i++)
			{
				xw.WriteStartElement("GoalkeeperChange");
				xw.WriteAttribute("Sort", i + 1);

				// ElementAtOrDefault yields null past the end of the list, which routes those
				// slots to the blank branch.
				var goa = _GoalieChangeList.ElementAtOrDefault(i);
				if (goa != null)
				{
					xw.WriteAttribute("Time", goa.Time);
					xw.WriteAttribute("GKA", goa.GKA);
					xw.WriteAttribute("GKB", goa.GKB);
				} else	
				{
					xw.WriteAttribute("Time", string.Empty);
					xw.WriteAttribute("GKA", string.Empty);
					xw.WriteAttribute("GKB", string.Empty);
				}

				xw.WriteEndElement();
			}
			xw.WriteEndElement();
		}

		/// <summary>
		/// Besides returning the score text, this overwrites the homegoalsgws and guestgoalsgws
		/// fields. For example, if home scores on shots 1 and 3 and the guest on shot 2, shot Sort
		/// 3 gives "2:1".
		/// </summary>
		private string getGWSResult(GWSShot gws)
		{
			homegoalsgws = _Game.GWS.Shots.Count(x => x.Scored && x.Team.IsHome && x.Sort <= gws.Sort);
			guestgoalsgws = _Game.GWS.Shots.Count(x => x.Scored && !x.Team.IsHome && x.Sort <= gws.Sort);

			// The running score counts every scored shot whose Sort is not after this shot's Sort,
			// so it does not depend on the order in which the cells are written.
			return String.Format("{0}:{1}", homegoalsgws, guestgoalsgws);
		}

		/// <summary>
		/// Adds five column-suffixed attributes (A, B, GKA, GKB, GFGA) to the current GWSRow
		/// element. The shooter's jersey goes under his own side's column, and the defending goalie
		/// goes under the other side's GK column. A null shot writes the same five attributes
		/// empty, so every cell has an identical attribute set.
		/// </summary>
		private void writeGameWinningShot(XmlWriter xw, GWSShot gws, int col, GWSShot decisivegoal)
		{
			if(gws != null)
			{
				string decisive = string.Empty;
				if(decisivegoal != null && decisivegoal.Sort == gws.Sort)
				{
					// Only the shot matching the decisive goal's Sort is marked, e.g. "17*".
					decisive = "*";
				}

				xw.WriteAttribute(string.Format("A{0}", col),
					gws.Team.IsHome ? string.Format("{0}{1}", gws.Shooter.Jerseynumber.ToString(), decisive) : string.Empty);
				
				xw.WriteAttribute(string.Format("B{0}", col),
					gws.Team.IsGuest ? string.Format("{0}{1}",gws.Shooter.Jerseynumber.ToString(), decisive) : string.Empty);
				
				xw.WriteAttribute(string.Format("GKA{0}", col), 
					gws.Team.IsGuest ? gws.Goalie.Jerseynumber.ToString() : string.Empty
					);
				
				xw.WriteAttribute(string.Format("GKB{0}", col), 
					gws.Team.IsHome ? gws.Goalie.Jerseynumber.ToString() : string.Empty);
				xw.WriteAttribute(string.Format("GFGA{0}", col), getGWSResult(gws));
			}
			else // write empty cell
			{
				xw.WriteAttribute(string.Format("A{0}", col),string.Empty);
				xw.WriteAttribute(string.Format("B{0}", col),string.Empty);
				xw.WriteAttribute(string.Format("GKA{0}", col),string.Empty);
				xw.WriteAttribute(string.Format("GKB{0}", col),string.Empty);
				xw.WriteAttribute(string.Format("GFGA{0}", col),string.Empty);
			}
		}

		/// <summary>
		/// Lays out shootout shots in a grid of five columns and at least three rows, adding rows
		/// as shots need them.
		/// </summary>
		private void writeGameWinningShots(XmlWriter xw)
		{
			if (!_ReportIsGameSheet)
			{
				return;
			}

			int rows = 3;
			int cols = 5;

			xw.WriteStartElement("GameWinningShots");

			GWSShot decisivegoal = null;

			if (_Game.HasGWS)
			{
				decisivegoal = _Game.GWS.GetDecisiveGoal();

				
				if (_Game.GWS.Shots.Count() > 0)
				{
					// Rows are the shot count divided by five, rounded up: 12 shots give 11/5+1 =
					// 3 rows, and 16 shots give 15/5+1 = 4 rows, so 20 cells can hold them.
					rows = (_Game.GWS.Shots.Count()-1) / 5 + 1;
					if (rows < 3)
					{
						rows = 3;
					}
				}
			}

			for (int row = 1; row <= rows; row++)
			{
				xw.WriteStartElement("GWSRow"); 
				// The row's Sort attribute is row + 1, so the first row carries 2.
				xw.WriteAttribute("Sort", row + 1);

				for(int col = 1; col <= cols; col++)
				{
					if (_Game.HasGWS)
					{
						// SingleOrDefault returns null for positions past the last shot, producing
						// an empty cell, and throws if two shots share one Sort. With rows = 3,
						// row 2 of column 2 maps to (2-1)*3+2 = 5.
						var gws = _Game.GWS.Shots.SingleOrDefault(x => x.Sort == getGWSPosition(row, col, rows));

						writeGameWinningShot(xw, gws, col, decisivegoal);
					}
					else
					{
						writeGameWinningShot(xw, null, col, null);
					}

				}	
				xw.WriteEndElement();
			}

			xw.WriteEndElement();

		}

		/// <summary>
		/// Numbering runs down a column before moving right, so the column height is the computed
		/// rows value. With rows = 4, row 1 of column 2 is 5.
		/// </summary>
		private int getGWSPosition(int row, int col, int rows)
		{
			int pos = (col - 1) * rows  + row;
			return pos;
			/*
			 * rows = 3
			 * R1C1 =1 R2C1 = 2 R3C1 = 3
			 * R1C2 = 4
			 * R1C3 = 7
			 */
		}

		private void writeGameStatistics(XmlWriter xw)
		{
			string Starttime = string.Empty;
			string Endtime = string.Empty;

			if (_Game.Periods != null && _Game.Periods.Count() > 0)
			{
				var firstPeriod = _Game.Periods.OrderBy(x => x.Number).First();
				var lastPeriod = _Game.Periods.OrderByDescending(x => x.Number).First();

				// Start time comes from the lowest-numbered period. End time is written only once
				// the game has ended and the highest-numbered period has an end time; otherwise it
				// is an empty string.
				Starttime = firstPeriod.Starttime.HasValue ? new DateTime(firstPeriod.Starttime.Value.Ticks).ToRENTELIOTimeFormat() : string.Empty;
				Endtime = _Game.IsEnded && lastPeriod.Endtime.HasValue ? new DateTime(lastPeriod.Endtime.Value.Ticks).ToRENTELIOTimeFormat() : string.Empty;
			}
			#region GameStatistics
			xw.WriteStartElement("GameStatistics");
			xw.WriteAttribute("Starttime", Starttime);
			xw.WriteAttribute("Endtime", Endtime);
			xw.WriteAttribute("GameStatus", _Game.Status.ToEnumDescription());
			// The spectator count is left empty when no count is recorded, and also for NorwayCup
			// and StateCup reports.
			if (_Game.Spectators.HasValue && _ReportType != Types.Enums.ReportEnums.Game.NorwayCup && _ReportType != Types.Enums.ReportEnums.Game.StateCup)
			{
				xw.WriteAttribute("Spectators", _Game.Spectators.Value.ToString());
			} else
			{
				xw.WriteAttribute("Spectators", string.Empty);
			}
			xw.WriteAttribute("GoalsHome", _Game.Statistics.HomeStat.GoalFor);
			xw.WriteAttribute("GoalsGuest", _Game.Statistics.GuestStat.GoalFor);
			xw.WriteAttribute("PeriodResults", _Game.Statistics.PeriodResultDisplay);
			xw.WriteAttribute("PPOHome", _Game.Statistics.HomeStat.PPOP);
			// Short-handed opportunities and goals against for each team are read from that team's
			// own PPDVG and PPGA values.
			xw.WriteAttribute("SHOHome", _Game.Statistics.HomeStat.PPDVG);
			xw.WriteAttribute("TPPHome", _Game.Statistics.HomeStat.TPPDisplay);
			xw.WriteAttribute("TPPGuest", _Game.Statistics.GuestStat.TPPDisplay);
			xw.WriteAttribute("PPPercentHome", _Game.Statistics.HomeStat.PPPercentDisplay);
			xw.WriteAttribute("TSHHome", _Game.Statistics.HomeStat.TSHDisplay);
			xw.WriteAttribute("TSHGuest", _Game.Statistics.GuestStat.TSHDisplay);
			xw.WriteAttribute("SHPercentHome", _Game.Statistics.HomeStat.PKPercentDisplay);
			xw.WriteAttribute("PPOGuest", _Game.Statistics.GuestStat.PPOP);
			xw.WriteAttribute("SHOGuest", _Game.Statistics.GuestStat.PPDVG);
			xw.WriteAttribute("PPPercentGuest", _Game.Statistics.GuestStat.PPPercentDisplay);
			xw.WriteAttribute("SHPercentGuest", _Game.Statistics.GuestStat.PKPercentDisplay);
			xw.WriteAttribute("ShotsHome", _Game.Statistics.HomeStat.ShotsOnGoal);
			xw.WriteAttribute("ShotsGuest", _Game.Statistics.GuestStat.ShotsOnGoal);
			xw.WriteAttribute("SavesHome", _Game.Statistics.HomeStat.Saves);
			xw.WriteAttribute("SavesGuest", _Game.Statistics.GuestStat.Saves);
			xw.WriteAttribute("SavesPercentHome", _Game.Statistics.HomeStat.SavesPercentDisplay);
			xw.WriteAttribute("SavesPercentGuest", _Game.Statistics.GuestStat.SavesPercentDisplay);
			xw.WriteAttribute("PIMHome", _Game.Statistics.HomeStat.PIMDisplay);
			xw.WriteAttribute("PIMGuest", _Game.Statistics.GuestStat.PIMDisplay);
			xw.WriteAttribute("FaceoffsWonHome", _Game.Statistics.HomeStat.FOWon);
			xw.WriteAttribute("FaceoffsWonGuest", _Game.Statistics.GuestStat.FOWon);
			xw.WriteAttribute("PPGFHome", _Game.Statistics.HomeStat.PPGF);
			xw.WriteAttribute("PPGFGuest", _Game.Statistics.GuestStat.PPGF);
			xw.WriteAttribute("SHGAHome", _Game.Statistics.HomeStat.PPGA);
			xw.WriteAttribute("SHGAGuest", _Game.Statistics.GuestStat.PPGA);
			// Shot-based attributes appear only when both shot sources exist. Short-handed shots
			// against each team are the opponent's power-play shots, so SHSOGAHome mirrors
			// PPSOGGuest.
			if (_HomeShots != null && _GuestShots != null)
			{
				xw.WriteAttribute("PPSOGHome", _HomeShots.Statistics.HomeStat.PPSOG);
				xw.WriteAttribute("PPSOGGuest", _GuestShots.Statistics.GuestStat.PPSOG);
				xw.WriteAttribute("SHSOGAHome", _GuestShots.Statistics.GuestStat.PPSOG);
				xw.WriteAttribute("SHSOGAGuest", _HomeShots.Statistics.HomeStat.PPSOG);
				xw.WriteAttribute("SCHome", _HomeShots.Statistics.HomeStat.ScoringChanceFor.TotalZoneA);
				xw.WriteAttribute("SCGuest", _GuestShots.Statistics.GuestStat.ScoringChanceFor.TotalZoneA);
			}
			// Unlike Spectators, these optional attributes are omitted entirely rather than
			// written empty when their source is null. Hits for each side depend only on that
			// side's shot source.
			if (_FaceOff != null)
			{
				xw.WriteAttribute("PossessionTimeHome", _FaceOff.Statistics.HomeStat.PossessionSummary.TimeForDisplay);
				xw.WriteAttribute("PossessionTimeGuest", _FaceOff.Statistics.GuestStat.PossessionSummary.TimeForDisplay);
				xw.WriteAttribute("PossessionTimeOffZoneHome", _FaceOff.Statistics.HomeStat.PossessionSummary.OffensiveTimeForDisplay);
				xw.WriteAttribute("PossessionTimeOffZoneGuest", _FaceOff.Statistics.GuestStat.PossessionSummary.OffensiveTimeForDisplay);
			}
			if (_HomeShots != null)
			{
				xw.WriteAttribute("HitsHome", _HomeShots.Statistics.HomeStat.BDCK);
			}
			if (_GuestShots != null)
			{
				xw.WriteAttribute("HitsGuest", _GuestShots.Statistics.GuestStat.BDCK);
			}
			// All attributes of GameStatistics are written before this first child element, as
			// XmlWriter accepts attributes only before an element's content.
			xw.WriteStartElement("PeriodStatistics");
			foreach (var pri in _Game.Periods.OrderBy(x => x.Number))
			{
				writePeriodStatistics(xw, pri);
			}
			xw.WriteEndElement();

			// The child sections appear in this order. Those guarded by _ReportIsGameSheet add
			// nothing for other report types.
			writeGameSheetSummary(xw);
			writeGameSheetGameOfficials(xw);
			writeNotes(xw);
			writeEmptyNotes(xw);
			writeExplanations(xw);
			writePenaltyCodes(xw);
			writeGoalkeeperChanges(xw);
			writeGameWinningShots(xw);
			
			xw.WriteEndElement();
			#endregion
		}

		/// <summary>
		/// Action is "In" only for the GKIn event type, and every other type writes "Out". The
		/// goalie Id comes from whichever cast succeeds and is empty if neither does. Sort is
		/// always 1.
		/// </summary>
		private void writeGKChangedEvent(XmlWriter xw, DisplayEventBase ge)
		{
			DisplayEventGKIn gkIn = ge as DisplayEventGKIn;
			DisplayEventGKOut gkOut = ge as DisplayEventGKOut;

			string gkType = ge.Type == RENTELIO.Statistics.SingleGame.Game.Display.DisplayEventType.GKIn ? "In" : "Out";

			xw.WriteStartElement("Goalkeeper");
			xw.WriteAttribute("Sort", 1);
			xw.WriteAttribute("Action", gkType);
			xw.WriteAttribute("Time", ge.TimeDisplay);
			xw.WriteAttribute("Goalie", gkIn != null ? gkIn.Goalkeeper.Id.ToString() :
				gkOut != null ? gkOut.Goalkeeper.Id.ToString() : string.Empty);
			xw.WriteEndElement();
		}

		/// <summary>
		/// Writes attributes P1 to P6 from the list's first six players. Players beyond the sixth
		/// are dropped, missing slots are empty, and a null list gives six empty attributes.
		/// </summary>
		private void writeGoalParticipation(XmlWriter xw, List<Player> participation, bool isPositive)
		{
			int maxParticipation = 6;
			for (int i = 0; i < maxParticipation; i++)
			{
				var participant = participation != null ? participation.ElementAtOrDefault(i) : null;
				xw.WriteAttribute(String.Format("P{0}", i + 1), participant != null ? participant.Id.ToString() : string.Empty);
			}
		}

		private void writeGoalEvent(XmlWriter xw, DisplayEventGoal goal)
		{
			// Goals with no home or guest side set are skipped without writing any element.
			if(!goal.TeamIsHome.HasValue) return;

			bool participationExists = goal.PositivePart.Count > 0 || goal.NegativePart.Count > 0;

			xw.WriteStartElement("Goal");
			xw.WriteAttribute("GameSituation", goal.GameSituation.ToString());
			xw.WriteAttribute("Scorer", goal.Scorer.Id);
			xw.WriteAttribute("Assist1", goal.Assist1 != null ? goal.Assist1.Id.ToString() : string.Empty);
			xw.WriteAttribute("Assist2", goal.Assist2 != null ? goal.Assist2.Id.ToString() : string.Empty);
			xw.WriteAttribute("OpponentGoalie", goal.Goalkeeper != null ? goal.Goalkeeper.Id.ToString() : string.Empty);
			xw.WriteAttribute("AwardedGoal", goal.IsAwarded);
			xw.WriteAttribute("EmptyNetGoal", goal.IsENG);
			xw.WriteAttribute("ParticipationExists", participationExists);
			
			// Both participation children are written whenever either list has a player, even if
			// the other list is empty.
			if (participationExists)
			{
				xw.WriteStartElement("PositiveParticipation");
				// Display lists jersey numbers in ascending order, e.g. "4, 11, 23", while the P
				// attributes keep the list's own order.
				xw.WriteAttribute("Display", string.Join(", ", goal.PositivePart.OrderBy(X => X.Jerseynumber).Select(x => x.Jerseynumber)));
				writeGoalParticipation(xw, goal.PositivePart, true);
				xw.WriteEndElement();

				xw.WriteStartElement("NegativeParticipation");
				xw.WriteAttribute("Display", string.Join(", ", goal.NegativePart.OrderBy(X => X.Jerseynumber).Select(x => x.Jerseynumber)));
				writeGoalParticipation(xw, goal.NegativePart, false);
				xw.WriteEndElement();
			}

			xw.WriteEndElement();
		}


	}
}
