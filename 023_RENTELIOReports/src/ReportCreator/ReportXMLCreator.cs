/*
 * Builds an XML game report in memory from one game's domain data. The constructor stores the game
 * and report type, then builds the goalie change, saves and records lists for game-sheet types and
 * the out-of-game list for the A4 type. Shot, face-off and time-on-ice data can be attached
 * through the setters before Run. Run writes a GameData root holding a GameInformation element,
 * then either the A4 protocol or the game events depending on the type, then the statistics, and
 * returns the stream.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Types.Enums;
using RENTELIO.Statistics.SingleGame.Game.Domain;
using RENTELIO.Statistics.SingleGame.Shots.Domain;
using RENTELIO.Statistics.SingleGame.ToI.Domain;
using RENTELIO.Statistics.SingleGame.FaceOff.Domain;
using System.Xml;
using System.Xml.Linq;
using System.Text;
using RENTELIO.Types.Extensions;
using RENTELIO.Base.Enums;

using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Game.Display;
using RENTELIO.Statistics.SingleGame.Game.Statistics;
using Period = RENTELIO.Statistics.SingleGame.Game.Domain.Period;

namespace RENTELIO.Reports.ReportCreator
{
    public partial class ReportXMLCreator
	{

		/// <summary>
		/// Only the setters assign the shot, time-on-ice and face-off fields, so each stays null
		/// unless its setter was called before Run.
		/// </summary>
		Statistics.SingleGame.Game.Domain.Game _Game;
		Statistics.SingleGame.Shots.Domain.Game _HomeShots;
		Statistics.SingleGame.Shots.Domain.Game _GuestShots;
		Statistics.SingleGame.ToI.Domain.Game _HomeTOI;
		Statistics.SingleGame.ToI.Domain.Game _GuestTOI;
		Statistics.SingleGame.FaceOff.Domain.Game _FaceOff;

		ReportEnums.Game _ReportType;

		GoalieChangeList _GoalieChangeList;
		GoalieSavesList _GoalieSavesList;
		GoalieRecordsList _GoalieRecordsList;
		A4OutOfGameList _A4OutOfGameList;

		bool _ReportIsGameSheet { get { return _ReportType == ReportEnums.Game.GameSheet || _ReportType == ReportEnums.Game.GameSheetWithStats; } }

		DateTime? _CreatedAt;

		public ReportXMLCreator(Statistics.SingleGame.Game.Domain.Game game, ReportEnums.Game type)
		{
			_Game = game;
			_ReportType = type;

			// Goalie changes, saves and records are built for the game sheets, whose summary reads
			// them. Each builder also returns an empty list when the type is not a game sheet.
			if (_ReportIsGameSheet)
			{
				_GoalieChangeList = createGKChanges();
				_GoalieSavesList = createGKSaves();
				_GoalieRecordsList = createGKRecords();
			}

			// Only the plain A4 type fills the out-of-game list; for every other type, including
			// A4WithStats, this field stays null.
			if (type == ReportEnums.Game.A4)
			{
				_A4OutOfGameList = createA4OutOfGame();
			}
		}

		/// <summary>
		/// Runs the two-argument constructor first, so the precomputed lists exist before the
		/// creation time is stored; without a time, createXml stamps the current local time.
		/// </summary>
		public ReportXMLCreator(Statistics.SingleGame.Game.Domain.Game game, ReportEnums.Game type, DateTime? createdAt) : this(game, type) => _CreatedAt = createdAt;

		const int ROWS_TO_CHANGE_PAGE = 29;
		const int ROWS_TO_FILL_PAGE = 58;

		int rowCount = 23;
		int homegoalsgws = 0;
		int guestgoalsgws = 0;

		public void SetShotFiles(Statistics.SingleGame.Shots.Domain.Game home, Statistics.SingleGame.Shots.Domain.Game guest)
		{
			_HomeShots = home;
			_GuestShots = guest;
		}

		public void SetFaceOffFiles(Statistics.SingleGame.FaceOff.Domain.Game file) => _FaceOff = file;

		public void SetToIFiles(Statistics.SingleGame.ToI.Domain.Game home, Statistics.SingleGame.ToI.Domain.Game guest)
		{
			_HomeTOI = home;
			_GuestTOI = guest;
		}

		/// <summary>
		/// Returns null rather than zero when there is nothing to print: no goalie, no goalkeeper
		/// statistics, no entry for that period, or the goalie did not play in it.
		/// </summary>
		int? getGoaliePeriodSaves(Statistics.SingleGame.Game.Statistics.Player goalie, int periodnumber)
		{
			int? s = null;

			if (goalie != null && goalie.HasGKStat)
			{
				// SingleOrDefault throws if the goalie has more than one statistics entry with the
				// same period number.
				var period = goalie.PeriodStat.SingleOrDefault(x => x.Period == periodnumber);
				if (period != null && period.HasGKStat && period.GKStat.PlayedIn)
					s = period.GKStat.Saves;
			}

			return s;
		}

		GoalieTeamSavesRow getGoalieTeamSaves(Period p, bool isHome)
		{
			var returnRow = new GoalieTeamSavesRow();

			var players = isHome ? _Game.Statistics.HomeStat.PlayerStat : _Game.Statistics.GuestStat.PlayerStat;
			if (players == null)
				return returnRow;

			// The starter is found by line and the relief goalies by position; SingleOrDefault
			// throws if two playing starters are on the goalkeeper line, or two playing
			// non-starters hold the EG position.
			var gk1 = players.SingleOrDefault(x => x.Player.IsPlayingInGame && x.Player.Starting && x.Player.Line.Value == PlayerEnums.Line.GK);
			returnRow.GK1 = getGoaliePeriodSaves(gk1, p.Number);
			
			var gk2 = players.FirstOrDefault(x => x.Player.IsPlayingInGame && !x.Player.Starting && x.Player.Position.Value == PlayerEnums.Position.GK);
			returnRow.GK2 = getGoaliePeriodSaves(gk2, p.Number);

			var eg = players.SingleOrDefault(x => x.Player.IsPlayingInGame && !x.Player.Starting && x.Player.Position.Value == PlayerEnums.Position.EG);
			returnRow.EG = getGoaliePeriodSaves(eg, p.Number);

			return returnRow;
		}

		GoalieSavesRow getGoaliesSaves(Period p)
		{
			var returnRow = new GoalieSavesRow();
			returnRow.Period = p;
			returnRow.TeamA = getGoalieTeamSaves(p, true);
			returnRow.TeamB = getGoalieTeamSaves(p, false);

			return returnRow;
		}

		GoalieTeamRecordRow getGoalieTeamRecord(PlayerEnums.Position position, bool starting, bool home)
		{
			var returnRow = new GoalieTeamRecordRow();

			var players = home ? _Game.Statistics.HomeStat.PlayerStat : _Game.Statistics.GuestStat.PlayerStat;
			if (players == null)
				return returnRow;

			// Both the starter and the backups are drawn from playing players on the goalkeeper
			// line; a backup is then told apart by position (GK or EG).
			var p = players.Where(x => x.Player.IsPlayingInGame && x.Player.Starting == starting && x.Player.Line.Value == PlayerEnums.Line.GK);
			var s = starting ? p.SingleOrDefault() : p.SingleOrDefault(x => x.Player.Position.Value == position);

			if (s == null) return returnRow;

			// A goalie who was found but did not play leaves jersey, minutes and goals against
			// empty in the row.
			if (s.HasGKStat && s.GKStat.PlayedIn)
			{
				returnRow.Jersey = s.Player.Jerseynumber;
				returnRow.MIP = s.GKStat.MIPDisplay;
				returnRow.GA = s.GKStat.GoalAgainst;
			}

			return returnRow;
		}

		GoalieRecordsRow getGoalieRecord(PlayerEnums.Position position, bool starting, int row)
		{
			var returnRow = new GoalieRecordsRow();
			returnRow.Row = row;
			returnRow.TeamA = getGoalieTeamRecord(position, starting, true);
			returnRow.TeamB = getGoalieTeamRecord(position, starting, false);

			return returnRow;
		}
		
		GoalieRecordsList createGKRecords()
		{
			var returnList = new GoalieRecordsList();

			if (!_ReportIsGameSheet)
				return returnList;

			// Always three rows in fixed order, numbered 1 to 3: the starting goalie, the
			// non-starting GK and the non-starting EG, each with a home and a guest column.
			returnList.Add(getGoalieRecord(PlayerEnums.Position.GK, true, 1));
			returnList.Add(getGoalieRecord(PlayerEnums.Position.GK, false, 2));
			returnList.Add(getGoalieRecord(PlayerEnums.Position.EG, false, 3));

			return returnList;
		}

		GoalieSavesList createGKSaves()
		{
			var returnList = new GoalieSavesList();
			if (!_ReportIsGameSheet)
				return returnList;

			foreach (var p in _Game.Periods)
			{
				returnList.Add(getGoaliesSaves(p));
			}

			return returnList;
		}

		GoalieChangeList createGKChanges()
		{
			var returnList = new GoalieChangeList();
			if (!_ReportIsGameSheet)
				return returnList;

			// Distinct over the anonymous type compares both the total time and its display text,
			// so home and guest events at the same moment share one row.
			var gkevents = _Game.DisplayList.Where(x => x.Type == DisplayEventType.GKIn || x.Type == DisplayEventType.GKOut);
			var gkList = gkevents.Select(x => new { t = x.TotalTime, d = x.TimeDisplay }).Distinct().OrderBy(x => x.t);

			foreach (var g in gkList)
			{
				// SingleOrDefault throws if one team has two events of the same kind at the same
				// time.
				var gkin = gkevents.SingleOrDefault(x => x.TotalTime == g.t && x.Type == DisplayEventType.GKIn && x.TeamIsHome == true) as DisplayEventGKIn;
				var gkout = gkevents.SingleOrDefault(x => x.TotalTime == g.t && x.Type == DisplayEventType.GKOut && x.TeamIsHome == true) as DisplayEventGKOut;
				var awgkin = gkevents.SingleOrDefault(x => x.TotalTime == g.t && x.Type == DisplayEventType.GKIn && x.TeamIsHome == false) as DisplayEventGKIn;
				var awgkout = gkevents.SingleOrDefault(x => x.TotalTime == g.t && x.Type == DisplayEventType.GKOut && x.TeamIsHome == false) as DisplayEventGKOut;
				// Home text is the incoming goalie's jersey number, empty when the in-event has no
				// goalkeeper, "-" when the team only has an out-event, and empty when it has no
				// event then. Example: a home GKOut alone at a time point gives "-" at home and an
				// empty guest column.
				var hometext = gkin != null ? gkin.Goalkeeper != null ? gkin.Goalkeeper.Jerseynumber.ToString() : string.Empty : gkout != null ? "-" : string.Empty;
				var awaytext = awgkin != null ? awgkin.Goalkeeper != null ? awgkin.Goalkeeper.Jerseynumber.ToString() : string.Empty : awgkout != null ? "-" : string.Empty;

				returnList.Add(new GoalieChangeRow(g.t, g.d, hometext, awaytext));
			}

			return returnList;
		}

		A4OutOfGameRow getOutOfGameRow(bool isHome, Statistics.SingleGame.Game.Statistics.Player p, int row)
		{
			var returnRow = new A4OutOfGameRow();

			// A null player yields a blank row with row number 0.
			if (p == null)
				return returnRow;

			returnRow.Row = row;
			returnRow.Playername = $"{p.Player.Lastname}, {p.Player.Firstname} ({p.Player.Team.Name})";
			returnRow.IsGM = p.PGM > 0 ? true : false;
			returnRow.IsMP = p.PMatch > 0 ? true : false;

			return returnRow;
		}

		int addA4OutOfGameRows(Statistics.SingleGame.Game.Statistics.Team team, A4OutOfGameList ogl, int row)
		{
			if (team.PlayerStat == null)
				return row;

			// A player counts as out of game when the match-penalty or game-misconduct count is
			// above zero; both flags can be true at once.
			foreach (var p in team.PlayerStat.Where(x => x.PMatch > 0 || x.PGM > 0))
			{
				ogl.Add(getOutOfGameRow(team.Team.IsHome, p, row));
				row++;
			}

			return row;
		}

		A4OutOfGameList createA4OutOfGame()
		{
			var returnList = new A4OutOfGameList();
			var row = 1;
			// Row numbers run on from home to guest: two home players take rows 1 and 2, so guest
			// rows start at 3.
			row = addA4OutOfGameRows(_Game.Statistics.HomeStat, returnList, row);
			addA4OutOfGameRows(_Game.Statistics.GuestStat, returnList, row);

			return returnList;
		}

		public System.IO.MemoryStream Run(string createdBy) => createXml(createdBy);
        
		XmlWriter createXmlWriter(System.IO.MemoryStream ms)
		{
			var settings = new XmlWriterSettings
			{
				OmitXmlDeclaration = false,
				ConformanceLevel = ConformanceLevel.Document,
				CloseOutput = false,
				Indent = true,
				Encoding = Encoding.UTF8
			};

			// CloseOutput is false, so closing the writer later flushes the XML into the stream
			// but leaves the MemoryStream open for the caller.
			return XmlWriter.Create(ms, settings);
		}

		System.IO.MemoryStream createXml(string createdBy)
		{

			// Possession statistics are computed only when both shot files and the face-off file
			// have been set.
			if (_HomeShots != null && _GuestShots != null && _FaceOff != null)
			{
				_FaceOff.CreatePossessionStatistics(_Game, _HomeShots, _GuestShots);
			}

			var stream = new System.IO.MemoryStream();
			var xw = createXmlWriter(stream);
			xw.WriteStartDocument();

			xw.WriteStartElement("GameData");
			xw.WriteAttribute("CreatedAt", _CreatedAt.HasValue ? _CreatedAt.Value.ToRENTELIODateTimeFormat() : System.DateTime.Now.ToRENTELIODateTimeFormat());
			xw.WriteAttribute("CreatedBy", createdBy);

			xw.WriteStartElement("GameInformation");
			writeGameInformation(xw);
			writeTeams(xw);
			writeReferees(xw);
			if (_ReportType == ReportEnums.Game.A4 || _ReportType == ReportEnums.Game.A4WithStats)
			{
				writeA4Protocol(xw);
			}
			else
			{
				writeGameEvents(xw);
			}

			writeGameStatistics(xw);

			// The first call closes GameInformation and the second closes GameData.
			xw.WriteEndElement();
			xw.WriteEndElement();
			xw.WriteEndDocument();
			xw.Close();

			// Parses a copy of the written bytes, so XDocument.Load throws here if the output is
			// not well-formed XML.
			var x = XDocument.Load(new System.IO.MemoryStream(stream.ToArray()));

			return stream;
		}

		string getTimeout(bool isHome)
		{
			// SingleOrDefault throws if a team has more than one timeout event; no timeout gives
			// an empty string.
			var t = _Game.DisplayList.SingleOrDefault(x => x.TeamIsHome == isHome && x.Type == DisplayEventType.Timeout);
			if (t != null)
			{
				return t.TimeDisplay;
			}
			return string.Empty;
		}

		#region Helper funcs

		string lineToString(PlayerEnums.Line? line)
		{
			if (line == null)
			{
				return string.Empty;
			}
			// The goalkeeper line is written as its enum name; every other line is written as its
			// numeric value.
			if (line == PlayerEnums.Line.GK)
			{
				return line.ToString();
			}
			return ((int)line.Value).ToString();
		}

		string getLine(Statistics.SingleGame.Game.Domain.Player p)
		{
			if (p == null || p.Position == null || p.Line == null)
			{
				return string.Empty;
			}
			return lineToString(p.Line);
		}

		string getLineSort(Statistics.SingleGame.Game.Domain.Player p)
		{
			if (p == null || p.Position == null || p.Line == null)
			{
				return string.Empty;
			}
			// Adds one to the line's numeric value, so a line whose value is 2 sorts as "3"; a
			// missing player, position or line gives an empty string.
			return ((int)p.Line.Value + 1).ToString();
		}

		int? getGKId(int sort, List<Statistics.SingleGame.Game.Domain.Player> players)
		{
			if (players == null)
			{
				return null;
			}
			// The sort value is 1-based: sort 1 reads index 0, and a sort of 0 or past the end of
			// the list gives null.
			var gk = players.ElementAtOrDefault(sort - 1);
			if (gk != null)
			{
				return gk.Id;
			}
			return null;
		}

		int? getPlayerId(PlayerEnums.Position pos, List<Statistics.SingleGame.Game.Domain.Player> players)
		{
			if (players == null)
			{
				return null;
			}
			// SingleOrDefault throws if two players in the list share the position.
			var gk = players.SingleOrDefault(x => x.Position == pos);
			if (gk != null)
			{
				return gk.Id;
			}
			return null;
		}

		string getPeriodLabel(Period p)
		{
			switch (p.Type)
			{
				case GameEnums.PeriodType.Regular:
					return $"{p.Number.ToNumberText()} {"period"}";
				case GameEnums.PeriodType.OT:
					if (_Game.Setup.Periods.OT.Unlimited)
					{
						// With unlimited overtime, numbering restarts after the regular periods:
						// with 3 regular periods, period number 5 becomes the second overtime.
						int number = p.Number - _Game.Setup.Periods.Regular.Count;
						return $"{number.ToNumberText()} {"overtime"}";
					}
					else
					{
						return "overtime";
					}
				case GameEnums.PeriodType.GWS:
					return $"{"Game Winning Shots"}";
				default:
					return string.Empty;
			}
		}

		#endregion

		void writeGameInformation(XmlWriter xw)
		{
			xw.WriteAttribute("Id", _Game.Id);
			xw.WriteAttribute("TournamentGroupId", _Game.Information.Group.Id);
			xw.WriteAttribute("GroupNumber", _Game.Information.Group.Number);
			xw.WriteAttribute("GroupDisplayName", _Game.Information.Group.DisplayName);
			xw.WriteAttribute("GameNumber", _Game.Information.GameNumber);
			xw.WriteAttribute("GameDate", _Game.Information.GameDateTime.ToRENTELIODateFormat());
			xw.WriteAttribute("GameTime", _Game.Information.GameDateTime.ToRENTELIOTimeFormat());
			xw.WriteAttribute("HomeTeamName", _Game.HomeTeam.Name);
			xw.WriteAttribute("HomeTeamId", _Game.HomeTeam.Id);
			xw.WriteAttribute("HomeTeamShortname", _Game.HomeTeam.Shortname);
			xw.WriteAttribute("GuestTeamName", _Game.GuestTeam.Name);
			xw.WriteAttribute("GuestTeamId", _Game.GuestTeam.Id);
			xw.WriteAttribute("GuestTeamShortname", _Game.GuestTeam.Shortname);
			xw.WriteAttribute("VenueName", _Game.Information.Venue.Name);
			xw.WriteAttribute("VenueNumber", _Game.Information.Venue.Number);
			// True when either team has at least one player marked as starting.
			xw.WriteAttribute("HasStartingPlayers", _Game.HomeTeam.Players.Any(x => x.Starting) || _Game.GuestTeam.Players.Any(x => x.Starting));
		}

	}
}
