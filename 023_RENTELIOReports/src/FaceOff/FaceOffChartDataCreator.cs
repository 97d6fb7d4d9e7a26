/*
 * Builds an XML document in a MemoryStream for a single game's faceoff report. It holds game
 * information, both teams with their players, referees, overall and per-period faceoff counts,
 * every faceoff per zone, and a home-versus-guest head-to-head matrix. Run creates the shared
 * XmlTextWriter and calls the write helpers in a fixed order; each helper appends attributes or
 * child elements wherever the writer currently is, so helpers that add attributes must run right
 * after their element is opened. Counts come from the FaceOff game's statistics and single
 * faceoffs from its display list, while status, scores and referees come from Game, which may be
 * null. The head-to-head part tallies who beat whom and sums home totals in HomeTotalStats, which
 * the summary rows read afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using DevExpress.XtraReports.UI;
using Impleo;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.FaceOff.Display;
using RENTELIO.Statistics.SingleGame.FaceOff.Domain;
using RENTELIO.Statistics.SingleGame.FaceOff.Statistics;
using RENTELIO.Types.Extensions;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Reports.FaceOff
{
	/// <summary>
	/// Holds one FaceOff game, an optional Game and the writer; one instance produces one document
	/// per Run call.
	/// </summary>
	class FaceOffChartDataCreator
	{
		/// <summary>
		/// Created anew in Run; every write helper uses it, so they only work while Run is building
		/// the document.
		/// </summary>
		private XmlTextWriter Writer { get; set; }

		/// <summary>
		/// Per-player faceoff figures for the head-to-head matrix, also reused as the running home
		/// total in HomeTotalStats.
		/// </summary>
		internal class PlayerFaceOffStats
		{
			/// <summary>
			/// Maps each opponent beaten to the number of faceoffs won against them. The class does
			/// not override equality, so keys compare by reference, and lookups only find the same
			/// instances that GetPlayersByTeam created.
			/// </summary>
			internal Dictionary<PlayerFaceOffStats, int> FaceoffsWonAgainst;
			
			public PlayerFaceOffStats()
			{
				FaceoffsWonAgainst = new Dictionary<PlayerFaceOffStats, int>();
			}

			public int JerseyNo { get; set; }

			/// <summary>
			/// Returns the same dictionary instance, not a copy.
			/// </summary>
			public Dictionary<PlayerFaceOffStats, int> GetWonAgainstValues
			{
				get { return FaceoffsWonAgainst; }
			}

			/// <summary>
			/// Adds the opponent with a count of 1 on the first win against that jersey number,
			/// otherwise increments the existing count. SingleOrDefault throws if two keys share a
			/// jersey number.
			/// </summary>
			public void AddWonAgainstPlayer(PlayerFaceOffStats p)
			{
				var exists = FaceoffsWonAgainst.Keys.SingleOrDefault(x => x.JerseyNo == p.JerseyNo);
				if (exists == null)
				{
					FaceoffsWonAgainst.Add(p, 1);
				}
				else
				{
					FaceoffsWonAgainst[p]++;
				}
			}

			public int TotalFaceoffs { get; set; }
			public int FaceoffsWon { get; set; }
			public int FaceoffsWonDZ { get; set; }
			/// <summary>
			/// Wins in this zone as a whole-number share of all faceoffs the player took, not of
			/// those taken in the zone: 5 DZ wins out of 20 faceoffs gives 25. Returns 0 when
			/// either count is zero, so 0/0 never yields NaN.
			/// </summary>
			public double FaceoffPercentageDZ
			{
				get
				{
					if (TotalFaceoffs == 0 || FaceoffsWonDZ == 0)
					{
						return 0;
					}
					return Math.Round((double) FaceoffsWonDZ/TotalFaceoffs*100, 0);
				}
			}

			public int FaceoffsWonNZ { get; set; }
			public double FaceoffPercentageNZ
			{
				get
				{
					if (TotalFaceoffs == 0 || FaceoffsWonNZ == 0)
					{
						return 0;
					}
					return Math.Round((double)FaceoffsWonNZ / TotalFaceoffs * 100, 0);
				}
			}

			public int FaceoffsWonOZ { get; set; }
			public double FaceoffPercentageOZ
			{
				get
				{
					if (TotalFaceoffs == 0 || FaceoffsWonOZ == 0)
					{
						return 0;
					}
					return Math.Round((double)FaceoffsWonOZ / TotalFaceoffs * 100, 0);
				}
			}

			/// <summary>
			/// Overall win rate rounded to a whole number, for example 7 of 12 gives 58. Math.Round
			/// defaults to rounding to even, so 3 of 8 (37.5) gives 38 and 5 of 8 (62.5) gives 62.
			/// </summary>
			public double FaceoffPercentage
			{
				get
				{
					if (TotalFaceoffs == 0 || FaceoffsWon == 0)
					{
						return 0;
					}
					return Math.Round((double) FaceoffsWon/TotalFaceoffs*100, 0);
				}
			}
		}

		/// <summary>
		/// Passed as the minimum length argument to every WriteAttributeMinLength call for counts.
		/// </summary>
		private const int MinLengthTotal = 2;
		/// <summary>
		/// Source of period layout, team sides, per-period and per-player faceoff statistics, and
		/// the display list of events.
		/// </summary>
		private RENTELIO.Statistics.SingleGame.FaceOff.Domain.Game FaceOff;
		/// <summary>
		/// Optional general game data; when null, the status, score and referee attributes fall
		/// back to empty values.
		/// </summary>
		private Statistics.SingleGame.Game.Domain.Game Game;
		private IImageResolver resolve;

		/// <summary>
		/// One faceoff as written: the left player is always the home player and the right player
		/// the guest, and "+" marks the winner's side.
		/// </summary>
		internal class FaceOffEv
		{
			public string PidLeft { get; set; }
			public string PidRight { get; set; }
			public string LeftSign { get; set; }
			public string RightSign { get; set; }
		}

		/// <summary>
		/// Home and guest faceoff counts for one zone of one period, taken from the home team's
		/// perspective.
		/// </summary>
		internal class ZoneAttributes
		{
			public int TotalFoS { get; set; }
			public int WonHome { get; set; }
			public int WonGuest { get; set; }

			/// <summary>
			/// Rounded to one decimal place, for example 7 of 12 gives 58.3; returns 0 when there
			/// are no wins or no faceoffs.
			/// </summary>
			public double PercentageHome
			{
				get
				{
					if (WonHome == 0 || TotalFoS == 0)
					{
						return 0;
					}
					return Math.Round((double)WonHome / TotalFoS * 100, 1);
				}
			}

			public double PercentageGuest
			{
				get
				{
					if (WonGuest == 0 || TotalFoS == 0)
					{
						return 0;
					}
					return Math.Round((double)WonGuest / TotalFoS * 100, 1);
				}
			}
		}

		/// <summary>
		/// me supplies the faceoff data and must not be null; game may be null, and every use of
		/// Game checks for that.
		/// </summary>
		public FaceOffChartDataCreator(RENTELIO.Statistics.SingleGame.FaceOff.Domain.Game me, Statistics.SingleGame.Game.Domain.Game game, IImageResolver resolve)
		{
			FaceOff = me;
			this.resolve = resolve;
			Game = game;
		}

		/// <summary>
		/// Teams, Referees and GameStatistics are opened while GameInformation is still open, so
		/// they nest inside it, and HeadToHead nests inside GameStatistics. The three closing
		/// WriteEndElement calls close GameStatistics, GameInformation and GameData in that order.
		/// </summary>
		public MemoryStream Run()
		{
			MemoryStream stream = new MemoryStream();

			Writer = new XmlTextWriter(stream, System.Text.Encoding.UTF8);
			Writer.WriteStartDocument();
			Writer.WriteStartElement("GameData");

			Writer.WriteStartElement("GameInformation");
			// Must follow WriteStartElement directly, because attributes can no longer be written
			// once child content has started.
			writeGameInformation();

			

			writeTeams();

			writeReferees();

			Writer.WriteStartElement("GameStatistics");
			// Writes only attributes, so it has to come before PeriodStatistics opens.
			writeGameStatistics();

			Writer.WriteStartElement("PeriodStatistics");
			writePeriodStatistics();
			Writer.WriteEndElement();

			// Must run after the period elements, and its HeadToHead element lands inside
			// GameStatistics.
			CalculateAndWriteHeadToHeadstats();

			Writer.WriteEndElement();


			Writer.WriteEndElement();

			Writer.WriteEndElement();

			Writer.WriteEndDocument();
			Writer.Close();


			return stream;
		}

		/// <summary>
		/// Writes periods in ascending number order and skips any period with no events.
		/// </summary>
		private void writePeriodStatistics()
		{
			foreach (Period p in FaceOff.Periods.OrderBy(x => x.Number))
			{
				if (FaceOff.Helper.Event.PeriodHasEvents(p.Number))
				{
					writePeriod(p);
				}
			}
		}

		/// <summary>
		/// Home wins count as guest losses here, so the home "Lost" figure is written as the
		/// guest's wins. With zero faceoffs, 0/0 gives NaN and the attribute falls back to "0%".
		/// Example: 7 won and 5 lost gives 58% and 42%.
		/// </summary>
		private void writePeriod(Period p)
		{
			int won = 0;
			int lost = 0;
			// Expects the home statistics to hold exactly one entry for this period number.
			var stats = FaceOff.Statistics.HomeStat.PeriodStat.SingleOrDefault(x => x.Period.Number == p.Number);
			won = stats.TotalFO.Won;
			lost = stats.TotalFO.Lost;
			int total = won + lost;
			double homepercent = Math.Round((double)won / total * 100, 0);
			double guestpercent = Math.Round((double)lost / total * 100, 0);


			Writer.WriteStartElement("Period");
			Writer.WriteAttribute("Period", p.Number);
			Writer.WriteAttribute("Label", p.DisplayName);
			// This is the game's overall status, so every period element gets the same value.
			if (Game != null)
			{
				Writer.WriteAttribute("GamePeriodStatus", Game.StatusDisplay);
			}
			else
			{
				Writer.WriteAttribute("GamePeriodStatus", string.Empty);
			}
			Writer.WriteAttribute("TotalFaceoffs", won + lost);
			Writer.WriteAttribute("FaceoffsWonHome", won);
			Writer.WriteAttribute("FaceoffsWonGuest", lost);
			Writer.WriteAttribute("FaceoffsPercentageHome",
				(Double.IsNaN(homepercent) ? "0" : homepercent.ToString()) + "%");
			Writer.WriteAttribute("FaceoffsPercentageGuest",
				(Double.IsNaN(guestpercent) ? "0" : guestpercent.ToString()) + "%");
			// Runs after the attributes, because the zone elements are child content.
			writeFaceOffStats(p);
			Writer.WriteEndElement();
		}

		private void writeFaceOffStats(Period perno)
		{
			// Zones are always written in the order left, neutral, right.
			writeFaceOffsInZone(GameEnums.Zone.Left, perno);
			writeFaceOffsInZone(GameEnums.Zone.Neutral, perno);
			writeFaceOffsInZone(GameEnums.Zone.Right, perno);
		}

		/// <summary>
		/// The element name depends on which side the home team holds in this period (see
		/// GetZoneTextFromEnum). Zone percentages carry one decimal place.
		/// </summary>
		private void writeFaceOffsInZone(GameEnums.Zone z, Period perno)
		{
			ZoneAttributes att = CalculateZoneAttributs(perno, z);

			Writer.WriteStartElement(GetZoneTextFromEnum(z, perno.Number));
			Writer.WriteAttribute("TotalFaceoffs", att.TotalFoS);
			Writer.WriteAttribute("FaceoffsWonHome", att.WonHome);
			Writer.WriteAttribute("FaceoffsWonGuest",att.WonGuest);
			Writer.WriteAttribute("FaceoffPercentageHome", att.PercentageHome + "%");
			Writer.WriteAttribute("FaceoffPercentageGuest",att.PercentageGuest + "%");

			writeFaceOffs(perno, z);

			Writer.WriteEndElement();
		}

		/// <summary>
		/// Writes every faceoff of one period and zone in display-list order, even when the list is
		/// empty.
		/// </summary>
		private void writeFaceOffs(Period per, GameEnums.Zone z)
		{
			Writer.WriteStartElement("Faceoffs");
			List<FaceOffEv> FaceOffEvents = CalculateFaceOffList(per.Number, z);
			foreach (var faceOff in FaceOffEvents)
			{
				Writer.WriteStartElement("Faceoff");
				// GetPlayerId returns the id as a string, so it must render as an integer for
				// int.Parse to succeed.
				Writer.WriteAttribute("PlayerIdLeft", int.Parse(faceOff.PidLeft));
				Writer.WriteAttribute("PlayerIdRight", int.Parse(faceOff.PidRight));
				Writer.WriteAttribute("LeftSign", faceOff.LeftSign);
				Writer.WriteAttribute("RightSign", faceOff.RightSign);
				Writer.WriteEndElement();
			}

			Writer.WriteEndElement();
		}

		/// <summary>
		/// Matches events whose Zone text equals the enum's description string. A faceoff without a
		/// winning or losing jersey stops the whole report with a MessageException.
		/// </summary>
		private List<FaceOffEv> CalculateFaceOffList(int perno, GameEnums.Zone z)
		{
			List<DisplayEventBase> evs = FaceOff.DisplayList.Where(x => x.PeriodNumber == perno && x.Type == GameEnums.EventTypeFO.FaceOff && x.Zone == z.ToEnumDescription()).ToList();
			FaceOffEv ev = new FaceOffEv();
			List<FaceOffEv> Events = new List<FaceOffEv>();
			foreach (DisplayEventBase e in evs)
			{
				if (!e.WonByJersey.HasValue)
				{
					throw new MessageException("Winning player missing for FaceOff won by {0} registered at {1}", e.TeamNameShort, e.CreatedAt.ToRENTELIOLongTimeFormat());
				}
				if (!e.LostByJersey.HasValue)
				{
					throw new MessageException("Losing player missing for FaceOff won by {0} registered at {1}", e.TeamNameShort, e.CreatedAt.ToRENTELIOLongTimeFormat());
				}
				// The event's team is the winning team. If it is home, the home winner goes left
				// with "+"; otherwise the home loser goes left with "-" and the guest winner goes
				// right with "+".
				ev.LeftSign = e.Team.IsHome ? "+" : "-";
				ev.PidLeft = GetPlayerId(e, true, e.Team.IsHome ? e.WonByJersey.Value : e.LostByJersey.Value);
				ev.RightSign = e.Team.IsHome ? "-" : "+";
				ev.PidRight = GetPlayerId(e, false, e.Team.IsHome ? e.LostByJersey.Value : e.WonByJersey.Value);
				Events.Add(ev);
				// A fresh object after each Add keeps the list entries distinct instead of one
				// instance overwritten repeatedly.
				ev = new FaceOffEv();
			}

			return Events;
		}

		/// <summary>
		/// Reads the side the home or guest team holds in period 1.
		/// </summary>
		private TeamEnums.Side SideOfTeam(bool home) => home ? FaceOff.Periods.SingleOrDefault(x => x.Number == 1).HomeSide : FaceOff.Periods.SingleOrDefault(x => x.Number == 1).GuestSide;

		/// <summary>
		/// ishome selects the team whose roster is searched. A jersey not found there raises a
		/// MessageException naming the event time, period and team; two players with the same
		/// jersey make SingleOrDefault throw.
		/// </summary>
		private string GetPlayerId(DisplayEventBase ev, bool ishome, int jersey)
		{
			var team = ishome ? FaceOff.HomeTeam : FaceOff.GuestTeam;
			var player = team.Players.SingleOrDefault(x => x.Jerseynumber == jersey);
			if (player == null) throw new MessageException("Event at {0} Period {1}: Player with jersey {2} does not exist in {3}", ev.GameTimeDisplay, ev.PeriodNumber, jersey, team.Shortname);
			return player.Id.ToString();
		}

		/// <summary>
		/// Reads one zone's won and lost counts from the home team's period statistics, so WonGuest
		/// is the home team's lost count. Any other zone value leaves every count at zero.
		/// </summary>
		private ZoneAttributes CalculateZoneAttributs(Period p, GameEnums.Zone z)
		{
			ZoneAttributes att = new ZoneAttributes();
			var d = FaceOff.Statistics.HomeStat.PeriodStat.SingleOrDefault(x => x.Period.Number == p.Number);
			if (z == GameEnums.Zone.Left)
			{
				att.TotalFoS = d.LeftZoneFO.Lost + d.LeftZoneFO.Won;
				att.WonHome = d.LeftZoneFO.Won;
				att.WonGuest = d.LeftZoneFO.Lost;
			}
			else if (z == GameEnums.Zone.Right)
			{
				att.TotalFoS = d.RightZoneFO.Lost + d.RightZoneFO.Won;
				att.WonHome = d.RightZoneFO.Won;
				att.WonGuest = d.RightZoneFO.Lost;
			}
			else if (z == GameEnums.Zone.Neutral)
			{
				att.TotalFoS = d.NeutralFO.Lost + d.NeutralFO.Won;
				att.WonHome = d.NeutralFO.Won;
				att.WonGuest = d.NeutralFO.Lost;
			}
			return att;
		}

		/// <summary>
		/// Zone names are relative to the home team's side in the given period. If home plays on
		/// the right, the Left zone is written as "RightZone" and the Right zone as "LeftZone"; the
		/// neutral zone keeps its name.
		/// </summary>
		private string GetZoneTextFromEnum(GameEnums.Zone z, int perno)
		{
			var side = FaceOff.Periods.SingleOrDefault(x => x.Number == perno).HomeSide;
			switch (z)
			{
				case GameEnums.Zone.Left: return side == TeamEnums.Side.Left ? "LeftZone" : "RightZone";
				case GameEnums.Zone.Neutral: return "NeutralZone";
				case GameEnums.Zone.Right: return side == TeamEnums.Side.Left ? "RightZone" : "LeftZone";
			}

			throw new MessageException("Invalid Zone");
		}

		/// <summary>
		/// HomeTotalStats is reset in writeHeadToHeadStats and summed row by row there. The summary
		/// rows read it afterwards, so they must be written after the head-to-head rows.
		/// </summary>
		public PlayerFaceOffStats HomeTotalStats { get; set; }
		public PlayerFaceOffStats GuestTotalStats { get; set; }

		/// <summary>
		/// Uses faceoff events from all periods and zones. Each winner records a win against the
		/// loser. Single throws unless each jersey matches exactly one listed player, and players
		/// with no faceoffs are left out of both lists.
		/// </summary>
		private void CalculateAndWriteHeadToHeadstats()
		{
			var HomePlayers = GetPlayersByTeam(GameEnums.HomeGuest.Home).OrderBy(x => x.JerseyNo).ToList();
			var GuestPlayers = GetPlayersByTeam(GameEnums.HomeGuest.Guest).OrderBy(x => x.JerseyNo).ToList();
			List<DisplayEventBase> events = FaceOff.DisplayList.Where(x => x.Type == GameEnums.EventTypeFO.FaceOff).ToList();
			foreach (DisplayEventBase ev in events)
			{
				if (ev.Team.IsHome)
				{
					var hometeam = HomePlayers.Single(x => x.JerseyNo == ev.WonByJersey);
					var guestteam = GuestPlayers.Single(x => x.JerseyNo == ev.LostByJersey);
					hometeam.AddWonAgainstPlayer(guestteam);
				}
				else
				{
					var hometeam = HomePlayers.Single(x => x.JerseyNo == ev.LostByJersey);
					var guestteam = GuestPlayers.Single(x => x.JerseyNo == ev.WonByJersey);
					guestteam.AddWonAgainstPlayer(hometeam);
				}
			}

			//write it then
			Writer.WriteStartElement("HeadToHead");
			// Must come before the summary rows, because it fills HomeTotalStats.
			writeHeadToHeadStats(HomePlayers, GuestPlayers);
			// Holds one Total row followed by four SummaryRow2 rows for guest wins and the DZ, NZ
			// and OZ breakdowns.
			Writer.WriteStartElement("SummaryRows");
			writeTotalSummeryRow(HomePlayers, GuestPlayers);
			writeSummaryRows(GuestPlayers);
			Writer.WriteEndElement();
			Writer.WriteEndElement();
		}

		/// <summary>
		/// Header cells Col1..ColN are guest jersey numbers in ascending order. Each row writes its
		/// cells in the same guest order, so Col k always refers to the same guest player.
		/// </summary>
		private void writeHeadToHeadStats(List<PlayerFaceOffStats> home, List<PlayerFaceOffStats> guest)
		{
			HomeTotalStats = new PlayerFaceOffStats();
			GuestTotalStats = new PlayerFaceOffStats();

			int attributecount = 1;
			Writer.WriteStartElement("HeaderRow");
			foreach (PlayerFaceOffStats p in guest.OrderBy(x => x.JerseyNo).ToList())
			{
				Writer.WriteAttribute(string.Format("Col{0}", attributecount), p.JerseyNo);
				attributecount++;
			}

			Writer.WriteEndElement();

			Writer.WriteStartElement("Rows");
			int atts = 1;
			foreach (PlayerFaceOffStats pl in home)
			{
				writeHeadToHeadRow(pl, guest);
				atts++;
			}

			// atts ends at the number of home players plus one, so the table is padded with empty
			// rows to at least ten: 6 home players give 4 empty rows, while 12 give none.
			for (int i = atts; i < 11; i++)
			{
				Writer.WriteStartElement("Row");
				Writer.WriteEndElement();
			}

			Writer.WriteEndElement();
		}

		/// <summary>
		/// Writes the player's own totals and percentages, then one "won-lost" cell per guest
		/// player.
		/// </summary>
		private void writeHeadToHeadRow(PlayerFaceOffStats home, List<PlayerFaceOffStats> guest)
		{
			int attributecount = 1;
			Writer.WriteStartElement("Row");
			Writer.WriteAttribute("JerseyNo", home.JerseyNo);
			Writer.WriteAttribute("TotalFaceoffs", home.TotalFaceoffs);
			Writer.WriteAttributeMinLength("FaceoffsWon", home.FaceoffsWon, MinLengthTotal);
			Writer.WriteAttributeMinLengthPercent("FaceoffPercentage", home.FaceoffPercentage);
			Writer.WriteAttributeMinLength("FaceoffsWonDZ", home.FaceoffsWonDZ,MinLengthTotal);
			Writer.WriteAttributeMinLengthPercent("FaceoffPercentageDZ",home.FaceoffPercentageDZ);
			Writer.WriteAttributeMinLength("FaceoffsWonNZ", home.FaceoffsWonNZ,MinLengthTotal);
			Writer.WriteAttributeMinLengthPercent("FaceoffPercentageNZ", home.FaceoffPercentageNZ);
			Writer.WriteAttributeMinLength("FaceoffsWonOZ", home.FaceoffsWonOZ,MinLengthTotal);
			Writer.WriteAttributeMinLengthPercent("FaceoffPercentageOZ", home.FaceoffPercentageOZ);
			foreach (PlayerFaceOffStats pl in guest)
			{
				int value;
				int value2;
				// TryGetValue leaves 0 when the pair never met, so such cells read "0-0". A cell
				// of "3-1" means the home player won 3 and the guest won 1.
				home.FaceoffsWonAgainst.TryGetValue(pl, out value);
				pl.FaceoffsWonAgainst.TryGetValue(home, out value2);
				Writer.WriteAttribute(string.Format("Col{0}", attributecount), $"{value}-{value2}");
				attributecount++;
			}

			Writer.WriteEndElement();
			// Totals accumulate after the row is written, so HomeTotalStats only becomes complete
			// once the last home row is done.
			HomeTotalStats.FaceoffsWonDZ += home.FaceoffsWonDZ;
			HomeTotalStats.FaceoffsWonNZ += home.FaceoffsWonNZ;
			HomeTotalStats.FaceoffsWonOZ += home.FaceoffsWonOZ;
			HomeTotalStats.TotalFaceoffs += home.TotalFaceoffs;
			HomeTotalStats.FaceoffsWon += home.FaceoffsWon;
		}

		/// <summary>
		/// Each row gives per-guest-player counts for one property, plus percentages and overall
		/// totals.
		/// </summary>
		private void writeSummaryRows(List<PlayerFaceOffStats> guest)
		{
			Writer.WriteStartElement("SummaryRow2");
			Writer.WriteAttribute("Label", "Wins");
			writeSummaryRow(guest, "FaceoffsWon", "FaceoffPercentage");
			Writer.WriteEndElement();

			Writer.WriteStartElement("SummaryRow2");
			Writer.WriteAttribute("Label", "DZ");
			writeSummaryRow(guest, "FaceoffsWonDZ", "FaceoffPercentageDZ");
			Writer.WriteEndElement();

			Writer.WriteStartElement("SummaryRow2");
			Writer.WriteAttribute("Label", "NZ");
			writeSummaryRow(guest, "FaceoffsWonNZ", "FaceoffPercentageNZ");
			Writer.WriteEndElement();

			Writer.WriteStartElement("SummaryRow2");
			Writer.WriteAttribute("Label", "OZ");
			writeSummaryRow(guest, "FaceoffsWonOZ", "FaceoffPercentageOZ");
			Writer.WriteEndElement();
		}

		/// <summary>
		/// totalprop must name an int property and percentprop a double property of
		/// PlayerFaceOffStats, because the values are read by reflection and unwrapped with .Value.
		/// A null percentprop writes only the Col{k}Total counts.
		/// </summary>
		private void writeSummaryRow(List<PlayerFaceOffStats> guest, string totalprop, string percentprop)
		{
			
			int total = 0;
			int count2 = 1;// Total
			foreach (PlayerFaceOffStats p in guest)
			{
				// A name that is not a property, or one of another type, leaves d null and makes
				// .Value throw.
				var d = p.GetType().GetProperty(totalprop).GetValue(p, null) as int?;
				var name = string.Format("Col{0}{1}", count2, "Total");
				Writer.WriteAttributeMinLength(name, d.Value, MinLengthTotal);
				total += d.Value;
				count2 += 1;
			}

			//and player faceoffs %;
			count2 = 1;
			if (percentprop == null) { }
			else
			{
				foreach (PlayerFaceOffStats p in guest)
				{
					var d = p.GetType().GetProperty(percentprop).GetValue(p, null) as double?;
					var name = string.Format("Col{0}{1}", count2, "TotalPercentage");
					Writer.WriteAttributeMinLengthPercent(name, d.Value);
					count2 += 1;
				}

				// Guest wins as a share of all faceoffs taken by home players. Every faceoff has
				// one player from each side, so this works as the guest rate for the game: 24 wins
				// of 60 gives 40. If there are no home faceoffs, the division gives NaN or
				// infinity.
				double percent = Math.Round((double)total/HomeTotalStats.TotalFaceoffs*100, 0);
				Writer.WriteAttributeMinLength("TotalWins", total,MinLengthTotal);
				Writer.WriteAttributeMinLengthPercent("TotalWinPercentage", percent);
			}
		}
		
		/// <summary>
		/// The Total row holds each guest player's faceoff count in its Col{k}Total attributes and
		/// the home team's totals as its own attributes. It relies on HomeTotalStats being
		/// complete.
		/// </summary>
		private void writeTotalSummeryRow(List<PlayerFaceOffStats> homeplayers, List<PlayerFaceOffStats> guestplayers)
		{
			Writer.WriteStartElement("SummaryRow1");
			Writer.WriteAttribute("Label", "Total");
			writeSummaryRow(guestplayers, "TotalFaceoffs", null);
			Writer.WriteAttribute("TotalFaceoffs", HomeTotalStats.TotalFaceoffs);
			Writer.WriteAttributeMinLength("TotalWins", HomeTotalStats.FaceoffsWon, MinLengthTotal);
			Writer.WriteAttributeMinLengthPercent("TotalWinPercentage", HomeTotalStats.FaceoffPercentage);
			Writer.WriteAttributeMinLength("TotalWinsDZ", HomeTotalStats.FaceoffsWonDZ, MinLengthTotal);
			Writer.WriteAttributeMinLength("TotalWinsNZ", HomeTotalStats.FaceoffsWonNZ, MinLengthTotal);
			Writer.WriteAttributeMinLength("TotalWinsOZ", HomeTotalStats.FaceoffsWonOZ, MinLengthTotal);
			Writer.WriteAttributeMinLengthPercent("TotalWinPercentageDZ", HomeTotalStats.FaceoffPercentageDZ);
			Writer.WriteAttributeMinLengthPercent("TotalWinPercentageNZ", HomeTotalStats.FaceoffPercentageNZ);
			Writer.WriteAttributeMinLengthPercent("TotalWinPercentageOZ", HomeTotalStats.FaceoffPercentageOZ);
			Writer.WriteEndElement();
		}

		/// <summary>
		/// Only players who took at least one faceoff are included. DZ, NZ and OZ map to the
		/// defensive, neutral and offensive statistics, and a new object is created after each Add
		/// so entries stay distinct.
		/// </summary>
		private List<PlayerFaceOffStats> GetPlayersByTeam(GameEnums.HomeGuest t)
		{
			PlayerFaceOffStats Player = new PlayerFaceOffStats();
			List<PlayerFaceOffStats> Players = new List<PlayerFaceOffStats>();
			List<Statistics.SingleGame.FaceOff.Statistics.Player> originalPlayers = t == GameEnums.HomeGuest.Home ? FaceOff.Statistics.HomeStat.PlayerStat.ToList() : FaceOff.Statistics.GuestStat.PlayerStat.ToList();
			originalPlayers = originalPlayers.Where(x => x.TotalFO.Lost + x.TotalFO.Won > 0).ToList();
			foreach (Statistics.SingleGame.FaceOff.Statistics.Player player in originalPlayers)
			{
				
				Player.TotalFaceoffs = player.TotalFO.Won + player.TotalFO.Lost;
				Player.FaceoffsWon = player.TotalFO.Won;
				Player.FaceoffsWonDZ = player.DefensiveFO.Won;
				Player.FaceoffsWonNZ = player.NeutralFO.Won;
				Player.FaceoffsWonOZ = player.OffensiveFO.Won;
				Player.JerseyNo = player.Player.Jerseynumber;
				
				Players.Add(Player);
				Player = new PlayerFaceOffStats();
			}

			return Players;
		}

		/// <summary>
		/// Attributes of GameStatistics. The faceoff counts are each team's total wins, written
		/// whether or not Game is set.
		/// </summary>
		private void writeGameStatistics()
		{
			if (Game != null)
			{
				Writer.WriteAttribute("Starttime", Game.StartTimeDisplay);
				Writer.WriteAttribute("Endtime", Game.EndTimeDisplay);
				Writer.WriteAttribute("GameStatus", Game.StatusDisplay);
				Writer.WriteAttribute("GoalsHome", Game.Statistics.HomeStat.GoalFor);
				Writer.WriteAttribute("GoalsGuest", Game.Statistics.GuestStat.GoalFor);
				Writer.WriteAttribute("PeriodResults", Game.Statistics.PeriodResultDisplay);
			}
			else
			{
				Writer.WriteAttribute("Starttime", string.Empty);
				Writer.WriteAttribute("Endtime", string.Empty);
				Writer.WriteAttribute("GameStatus", string.Empty);
				Writer.WriteAttribute("GoalsHome", string.Empty);
				Writer.WriteAttribute("GoalsGuest", string.Empty);
				Writer.WriteAttribute("PeriodResults", string.Empty);
			}
			Writer.WriteAttribute("FaceoffsHome", FaceOff.Statistics.HomeStat.TotalFO.Won);
			Writer.WriteAttribute("FaceoffsGuest", FaceOff.Statistics.GuestStat.TotalFO.Won);
			Writer.WriteAttribute("PeriodFaceoffs", FaceOff.Statistics.PeriodResultDisplay);
		}

		/// <summary>
		/// Attributes of the open GameInformation element, taken only from the FaceOff game.
		/// </summary>
		private void writeGameInformation()
		{
			RENTELIO.Statistics.SingleGame.FaceOff.Domain.Game me = FaceOff;

			Writer.WriteAttribute("Id", me.Id);
			Writer.WriteAttribute("TournamentGroupId", me.Information.Group.Id);
			Writer.WriteAttribute("GroupNumber", me.Information.Group.Number);
			Writer.WriteAttribute("GroupDisplayName", me.Information.Group.DisplayName);
			Writer.WriteAttribute("GameNumber", me.Information.GameNumber);
			Writer.WriteAttribute("GameDate", me.Information.GameDateTime.ToRENTELIODateFormat());
			Writer.WriteAttribute("GameTime", me.Information.GameDateTime.ToRENTELIOTimeFormat());
			Writer.WriteAttribute("HomeTeamName", me.HomeTeam.Name);
			Writer.WriteAttribute("HomeTeamShortname", me.HomeTeam.Shortname);
			Writer.WriteAttribute("GuestTeamName", me.GuestTeam.Name);
			Writer.WriteAttribute("GuestTeamShortname", me.GuestTeam.Shortname);
			Writer.WriteAttribute("VenueName", me.Information.Venue.Name);
			Writer.WriteAttribute("VenueNumber", me.Information.Venue.Number);
		}

		private void writeTeams()
		{
			Writer.WriteStartElement("Teams");
			writeTeam(FaceOff.HomeTeam);
			writeTeam(FaceOff.GuestTeam);
			Writer.WriteEndElement();
		}

		/// <summary>
		/// JerseyColor is always written empty. The Player elements are chosen by the team's IsHome
		/// flag, not from the team object passed in.
		/// </summary>
		private void writeTeam(RENTELIO.Statistics.SingleGame.FaceOff.Domain.Team team)
		{
			Writer.WriteStartElement("Team");
			Writer.WriteAttribute("Id", team.Id);
			Writer.WriteAttribute("Name", team.Name);
			Writer.WriteAttribute("Type", team.TeamType.ToString());
			Writer.WriteAttribute("JerseyColor", string.Empty);
			Writer.WriteAttribute("Shortname", team.Shortname);
			writePlayers(team.IsHome);
			Writer.WriteEndElement();
		}

		private void writePlayers(bool home)
		{
			List<RENTELIO.Statistics.SingleGame.FaceOff.Domain.Player> players = home ? FaceOff.HomeTeam.Players.ToList() : FaceOff.GuestTeam.Players.ToList();
			foreach (var player in players)
			{
				Writer.WriteStartElement("Player");
				Writer.WriteAttribute("Id", player.Id);
				Writer.WriteAttribute("JerseyNumber", player.Jerseynumber);
				Writer.WriteAttribute("LastName", player.Lastname);
				Writer.WriteAttribute("FirstName", player.Firstname);
				Writer.WriteEndElement();
			}
		}

		/// <summary>
		/// Writes up to five officials: referees 1 and 2, linesmen 1 and 2, and penalty-box
		/// official 1. Each call uses |=, which evaluates both sides, so every lookup runs.
		/// SingleOrDefault throws if two officials share a type and sort.
		/// </summary>
		private void writeReferees()
		{
			Writer.WriteStartElement("Referees");
			bool anyWritten = false;
			if (Game != null && Game.Referees != null && Game.Referees.Count() > 0)
			{
				anyWritten |= writeReferee(Game.Referees.SingleOrDefault(r => r.TypeInGame == RefereeEnums.Type.Referee && r.SortInGame == 1), 1);
				anyWritten |= writeReferee(Game.Referees.SingleOrDefault(r => r.TypeInGame == RefereeEnums.Type.Referee && r.SortInGame == 2), 2);
				anyWritten |= writeReferee(Game.Referees.SingleOrDefault(r => r.TypeInGame == RefereeEnums.Type.Linesman && r.SortInGame == 1), 1);
				anyWritten |= writeReferee(Game.Referees.SingleOrDefault(r => r.TypeInGame == RefereeEnums.Type.Linesman && r.SortInGame == 2), 2);

				anyWritten |= writeReferee(Game.Referees.SingleOrDefault(r => r.TypeInGame == RefereeEnums.Type.OfficialInPenaltyBox && r.SortInGame == 1), 1);
			}
			// With no officials written, a placeholder referee (Sort 1, Id 1, empty names) keeps
			// the Referees element from being empty.
			if (!anyWritten)
			{
				Writer.WriteStartElement("Referee");
				Writer.WriteAttribute("Sort", 1);
				Writer.WriteAttribute("Id", 1);
				Writer.WriteAttribute("Lastname", string.Empty);
				Writer.WriteAttribute("Firstname", string.Empty);
				Writer.WriteAttribute("City", string.Empty);
				Writer.WriteAttribute("Country", string.Empty);
				Writer.WriteAttribute("RefereeType", RefereeEnums.Type.Referee.ToString());
				Writer.WriteEndElement();
			}
			Writer.WriteEndElement();
		}

		/// <summary>
		/// Writes nothing and returns false for a null referee, so missing positions are simply
		/// left out.
		/// </summary>
		private bool writeReferee(Statistics.SingleGame.Game.Domain.Referee referee, int sort)
		{
			if (referee == null) return false;
			Writer.WriteStartElement("Referee");
			Writer.WriteAttribute("Sort", sort);
			Writer.WriteAttribute("Id", referee.Id);
			Writer.WriteAttribute("Lastname", referee.Lastname);
			Writer.WriteAttribute("Firstname", referee.Firstname);
			Writer.WriteAttribute("City", referee.City);
			Writer.WriteAttribute("Country", referee.Nationality);
			Writer.WriteAttribute("RefereeType", referee.TypeInGame.ToString());
			Writer.WriteEndElement();
			return true;
		}
	}
}
