/*
 * Builds an in-memory UTF-8 XML report of one game's shot data from two shot recordings, one
 * passed as "me" and one as "other", plus an optional general game record. The game record
 * supplies times, status, referees and the decisive shootout goal. Run creates the writer, then
 * calls the write methods in a fixed order, so each one adds attributes to the element currently
 * open before nesting its own children. Home figures are read from whichever recording is flagged
 * as the home client, and guest figures from the guest client's recording. Team lists, periods and
 * game information come from the "me" recording alone.
 */
using System.Linq;
using System;
using System.IO;
using System.Text;
using System.Xml;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Shots.Statistics;
using RENTELIO.Types.Extensions;

namespace RENTELIO.Reports.ReportCreator
{
	public class ShotReportDataCreator
	{
		/// <summary>
		/// Dereferenced without null checks throughout, so the "me" recording must be non-null.
		/// </summary>
		private RENTELIO.Statistics.SingleGame.Shots.Domain.Game MyShotGame { get; set; }
		/// <summary>
		/// May be null: every read goes through ?. or reaches writeZone, which tolerates a null
		/// recording.
		/// </summary>
		private RENTELIO.Statistics.SingleGame.Shots.Domain.Game OtherShotGame { get; set; }
		/// <summary>
		/// Optional: each method checks it for null before use and falls back to empty values.
		/// </summary>
		private RENTELIO.Statistics.SingleGame.Game.Domain.Game Game { get; set; }
		/// <summary>
		/// Assigned by Run and shared by every write method. The methods write into whatever
		/// element is open, so they only produce valid output when called in Run's order.
		/// </summary>
		private XmlTextWriter Writer { get; set; }

		public ShotReportDataCreator(RENTELIO.Statistics.SingleGame.Shots.Domain.Game me, RENTELIO.Statistics.SingleGame.Shots.Domain.Game other, RENTELIO.Statistics.SingleGame.Game.Domain.Game game)
		{
			this.MyShotGame = me;
			this.OtherShotGame = other;
			this.Game = game;
		}

		public MemoryStream Run()
		{
			MemoryStream ms = new MemoryStream();

			Writer = new XmlTextWriter(ms, Encoding.UTF8);
			Writer.WriteStartDocument();
			// GameInformation stays open until after GameStatistics closes, so Teams, Referees and
			// GameStatistics all nest inside it. writeGameInformation has to run first because XML
			// attributes must be written before any child element starts.
			Writer.WriteStartElement("GameData");
			Writer.WriteStartElement("GameInformation");
			this.writeGameInformation();
			this.writeTeams();
			this.writeReferees();

			Writer.WriteStartElement("GameStatistics");
			// writeGameStatistics puts its attributes on GameStatistics, so it must run before
			// writePeriodStatistics opens child elements.
			this.writeGameStatistics();
			this.writePeriodStatistics();
            this.writeShotAnalysis();
			Writer.WriteEndElement(); //Gamestatistics

			Writer.WriteEndElement(); //GameInformation
			Writer.WriteEndElement(); //GameData
			Writer.WriteEndDocument();

			// Closing the writer flushes and closes ms. ToArray still works on a closed
			// MemoryStream, which is why the bytes are copied out afterwards.
			Writer.Close();

			// Loading the bytes parses them, so output that is not well-formed XML throws here
			// instead of being returned.
			var doc = new XmlDocument();
			MemoryStream ms2 = new MemoryStream(ms.ToArray());
			doc.Load(ms2);

			// Returns a new stream over a copy of the bytes, positioned at the start, so callers
			// can read it without seeking.
			return new MemoryStream(ms.ToArray());
		}

        private void writeShotAnalysis()
        {
            Writer.WriteStartElement("ShotAnalysis");

            writePlayerAnalysisData();

            Writer.WriteEndElement();//ShotAnalysis

        }

        private void writePlayerAnalysisData()
        {
            // Home is written before Guest; the element name is the enum name from h.ToString().
            writeTeamAnalysis(GameEnums.HomeGuest.Home);
            writeTeamAnalysis(GameEnums.HomeGuest.Guest);
        }

        private void writeTeamAnalysis(GameEnums.HomeGuest h)
        {
            // Picks each side's recording by its client flag. If "me" is neither home nor guest
            // client, both sides pick OtherShotGame, which may be null and leaves stat null.
            var home = MyShotGame.IsHomeClient ? MyShotGame : OtherShotGame;
            var guest = MyShotGame.IsGuestClient ? MyShotGame : OtherShotGame;

            Team homestat = home?.Statistics.HomeStat;
            Team gueststat = guest?.Statistics.GuestStat;

            Team stat = h == GameEnums.HomeGuest.Home ? homestat : gueststat;

            int gameWinningShot = 0;
            // A decisive shootout goal is not part of GoalFor, so it adds one goal for the team
            // whose Id matches the scorer's team.
            if (this.Game != null && this.Game.HasGWS)
            {
                var gws = this.Game.GWS.GetDecisiveGoal();
                if (gws != null && stat != null && gws.Team.Id == stat.Team.Id)
                {
                    gameWinningShot++;
                }
            }

            Writer.WriteStartElement(h.ToString());

            if (stat != null)
            {
                // Goals plus saved shots give shots on goal; blocked and missed attempts extend
                // that to all attempts. Example: GoalFor 3 with the decisive goal, SSG 26, SBL 8,
                // SPG 10 gives goal 4, sogSc 30 and shotsSc 48, so SG 13.33 and Shot 8.33.
                var goal = stat.GoalFor + gameWinningShot;
                var sogSc = stat.SSG + stat.GoalFor + gameWinningShot;
                var shotsSc = sogSc + stat.SBL + stat.SPG;

                var sgp = TryDividePercent(goal, sogSc);
                var shotP = TryDividePercent(goal, shotsSc);

                Writer.WriteAttribute("G", stat.GoalFor + gameWinningShot);
                Writer.WriteAttribute("SSG", stat.SSG);
                Writer.WriteAttribute("SBL", stat.SBL);
                Writer.WriteAttribute("SPG", stat.SPG);
                Writer.WriteAttribute("Shots", shotsSc);
                Writer.WriteAttribute("HitsFor", stat.BDCK);
                Writer.WriteAttribute("HitsAgainst", stat.BDCKA);
                Writer.WriteAttribute("GWY", stat.Giveaway);
                Writer.WriteAttribute("TWY", stat.Takeaway);
                Writer.WriteAttribute("BlockedShots", stat.SBLA);
                // TryDividePercent returns null when there were no shots, which prints as "N/A".
                Writer.WriteAttribute("SGPercentage", sgp.HasValue ? sgp.Value.ToPercentDisplay(true) : "N/A");
                Writer.WriteAttribute("ShotPercentage", shotP.HasValue ? shotP.Value.ToPercentDisplay(true) : "N/A");

                // Player rows are nested only when team stats exist.
                writePlayerAnalysis(stat);
            }
            else
            {
                // Without stats, the element still gets the same attribute names, each with a null
                // int? value.
                Writer.WriteAttribute("G", default(int?));
                Writer.WriteAttribute("SSG", default(int?));
                Writer.WriteAttribute("SBL", default(int?));
                Writer.WriteAttribute("SPG", default(int?));
                Writer.WriteAttribute("Shots", default(int?));
                Writer.WriteAttribute("HitsFor", default(int?));
                Writer.WriteAttribute("HitsAgainst", default(int?));
                Writer.WriteAttribute("BlockedShots", default(int?));
                Writer.WriteAttribute("SGPercentage", default(int?));
                Writer.WriteAttribute("ShotPercentage", default(int?));
                Writer.WriteAttribute("GWY", default(int?));
                Writer.WriteAttribute("TWY", default(int?));
            }

            Writer.WriteEndElement();//Home + Guest
        }

        private void writePlayerAnalysis(Team stat)
        {
            int sort = 1;
            // Goalkeepers and players without a position are skipped, and the rest are ordered by
            // jersey. Sort is the 1-based rank in that order: jerseys 4, 7 and 19 get 1, 2 and 3.
            foreach (RENTELIO.Statistics.SingleGame.Shots.Statistics.Player player in stat.PlayerStat.Where(x => x.Player.Position != PlayerEnums.Position.None && x.Player.Position != PlayerEnums.Position.GK).OrderBy(x => x.Player.Jerseynumber).ToList())
            {
                int gameWinningShot = 0;
                if (this.Game != null && this.Game.HasGWS)
                {
                    var gws = this.Game.GWS.GetDecisiveGoal();
                    // The shootout goal is credited to the player whose Id matches the decisive
                    // goal's shooter.
                    if (gws != null && gws.Shooter.Id == player.Player.Id)
                    {
                        gameWinningShot++;
                    }
                }

                // Same formula as at team level. Example: Goals 1, no shootout goal, SSG 2, SBL 1,
                // SPG 0 gives sogSc 3 and shotsSc 4, so SG 33.33 and Shot 25.
                var goal = player.Goals + gameWinningShot;
                var sogSc = player.SSG + player.Goals + gameWinningShot;
                var shotsSc = sogSc + player.SBL + player.SPG;

                var sgp = TryDividePercent(goal, sogSc);
                var shotP = TryDividePercent(goal, shotsSc);

                Writer.WriteStartElement("PlayerShots");
                Writer.WriteAttribute("Sort", sort);
                Writer.WriteAttribute("PlayerID", player.Player.Id);
                Writer.WriteAttribute("G", goal);
                Writer.WriteAttribute("SSG", player.SSG);
                Writer.WriteAttribute("SBL", player.SBL);
                Writer.WriteAttribute("SPG", player.SPG);
                Writer.WriteAttribute("GWY", player.Giveaways);
                Writer.WriteAttribute("TWY", player.Takeaways);
                Writer.WriteAttribute("HitsFor", player.BDCK);
                Writer.WriteAttribute("HitsAgainst", player.BDCKA);
                Writer.WriteAttribute("BlockedShots", player.SBLA);
                Writer.WriteAttribute("SGPercentage", sgp.HasValue ? sgp.Value.ToPercentDisplay(true) : "N/A");
                Writer.WriteAttribute("ShotPercentage", shotP.HasValue ? shotP.Value.ToPercentDisplay(true) : "N/A");

                Writer.WriteEndElement();
                sort++;
            }

        }

        /// <summary>
        /// Returns d1/d2 as a percentage rounded to the given decimals, or null when d2 is zero.
        /// Math.Round's default sends exact midpoints to the even digit. Example: 2 and 3 give
        /// 66.666…, returned as 66.67.
        /// </summary>
        private double? TryDividePercent(double d1, double d2, int decimals = 2)
        {
            if (d2 == 0)
            {
                return null;
            }

            var value = (d1 / d2) * 100.0;
            return Math.Round(value, decimals);
        }

        //Writes a summary of the goalies shots in the game.
        private void writeGoalieAnalysis()
        {
            Writer.WriteStartElement("GoalieAnalysis");
            Writer.WriteStartElement("Home");

            var goalies = MyShotGame.HomeTeam.Players.Where(x => x.Position == PlayerEnums.Position.None || x.Position == PlayerEnums.Position.GK);
            int sort = 1;
            foreach (var goalie in goalies)
            {
                Writer.WriteStartElement("Goalie");
                Writer.WriteAttribute("TeamId", goalie.Team.Id);
                Writer.WriteAttribute("Sort", sort++);
                Writer.WriteAttribute("GoalieId", goalie.Id);

                Writer.WriteAttribute("ImageUri", "???");

                Writer.WriteStartElement("ShotTypeSummary");
                Writer.WriteEndElement(); //shot type summary
                Writer.WriteEndElement(); //goalie
            }
            Writer.WriteEndElement(); //Goals home
            Writer.WriteEndElement(); //GoalieAnalysis
        }

        private void writeGameStatistics()
        {
            // These attributes land on the GameStatistics element opened just before this call.
            if (Game != null)
            {
                Writer.WriteAttribute("Starttime", Game.StartTimeDisplay);
                Writer.WriteAttribute("Endtime", Game.EndTimeDisplay);
                Writer.WriteAttribute("GameStatus", Game.StatusDisplay);
            }
            else
            {
                Writer.WriteAttribute("Starttime", string.Empty);
                Writer.WriteAttribute("Endtime", string.Empty);
                Writer.WriteAttribute("GameStatus", string.Empty);

            }
            var home = MyShotGame.IsHomeClient ? MyShotGame : OtherShotGame;
            var guest = MyShotGame.IsGuestClient ? MyShotGame : OtherShotGame;

            Team homestat = home?.Statistics.HomeStat;
            Team gueststat = guest?.Statistics.GuestStat;

            // Goals come from GoalFor alone, without the shootout bonus that ShotAnalysis adds to
            // its G attribute. A missing side yields a null value.
            Writer.WriteAttribute("GoalsHome", homestat?.GoalFor);
            Writer.WriteAttribute("GoalsGuest", gueststat?.GoalFor);
            Writer.WriteAttribute("ShotsHome", homestat?.ShotsOnGoal);
            Writer.WriteAttribute("ShotsGuest", gueststat?.ShotsOnGoal);

            //score at end of period and shots for both at end of period.
            StringBuilder goalsPeriod = new StringBuilder();
            StringBuilder shotsPeriod = new StringBuilder();
            bool first = true;
            // Walks the "me" recording's periods in ascending number and builds one "home-guest"
            // pair per period. Example: three periods scored 1/0, 2/1 and 0/0 give "1-0, 2-1,
            // 0-0". A missing stat leaves that side blank, e.g. "1-".
            foreach (var period in MyShotGame.Periods.OrderBy(x => x.Number))
            {
                // SingleOrDefault throws if a team holds two rows for the same period number.
                TeamPeriod homePeriodStat = homestat?.PeriodStat.SingleOrDefault(x => x.Period.Number == period.Number);
                TeamPeriod guestPeriodStat = gueststat?.PeriodStat.SingleOrDefault(x => x.Period.Number == period.Number);

                // The first flag keeps the separator from leading the string.
                if (first)
                {
                    first = false;
                }
                else
                {
                    goalsPeriod.Append(", ");
                    shotsPeriod.Append(", ");
                }
                goalsPeriod.AppendFormat("{0}-{1}", homePeriodStat?.GoalFor, guestPeriodStat?.GoalFor);
                shotsPeriod.AppendFormat("{0}-{1}", homePeriodStat?.ShotsOnGoal, guestPeriodStat?.ShotsOnGoal);
            }

            Writer.WriteAttribute("PeriodResults", goalsPeriod.ToString());
            Writer.WriteAttribute("PeriodShots", shotsPeriod.ToString());
        }

        private void writeTeams()
        {
            Writer.WriteStartElement("Teams");
            //Home first
            this.writeTeam(MyShotGame.HomeTeam);
            this.writeTeam(MyShotGame.GuestTeam);
            Writer.WriteEndElement(); //Teams
        }

        /// <summary>
        /// Writes one Team element with its players ordered by jersey.
        /// </summary>
        private void writeTeam(RENTELIO.Statistics.SingleGame.Shots.Domain.Team team)
        {
            Writer.WriteStartElement("Team");
            Writer.WriteAttribute("Id", team.Id);
            Writer.WriteAttribute("Name", team.Name);
            Writer.WriteAttribute("Type", team.TeamType.ToString()); //"Home" or "Guest"
            Writer.WriteAttribute("Shortname", team.Shortname);

            Writer.WriteStartElement("Players");
            foreach (var player in team.Players.OrderBy(x => x.Jerseynumber))
            {
                Writer.WriteStartElement("Player");
                Writer.WriteAttribute("Id", player.Id);
                Writer.WriteAttribute("JerseyNumber", player.Jerseynumber.ToString());
                Writer.WriteAttribute("Lastname", player.Lastname);
                // Prefers the preferred name and uses the first name only when that is null.
                Writer.WriteAttribute("Firstname", player.PreferredName ?? player.Firstname);
                Writer.WriteEndElement();//Player
            }
            Writer.WriteEndElement(); //Team players

            Writer.WriteEndElement(); //Team
        }

        private void writePeriodStatistics()
        {
            Writer.WriteStartElement("PeriodStatistics");
            // One Period element per period of the "me" recording, ascending by number.
            foreach (var period in MyShotGame.Periods.OrderBy(x => x.Number))
            {
                this.writePeriod(period);
            }
            Writer.WriteEndElement(); //PeriodStatistics
        }

        private void writePeriod(RENTELIO.Statistics.SingleGame.Shots.Domain.Period period)
        {
            Writer.WriteStartElement("Period");
            Writer.WriteAttribute("Period", period.Number);
            Writer.WriteAttribute("Label", period.DisplayName);
            // A name built from the period number, e.g. "Period_2".
            Writer.WriteAttribute("ImageUri", String.Format("Period_{0}", period.Number));

            var home = MyShotGame.IsHomeClient ? MyShotGame : OtherShotGame;
            var guest = MyShotGame.IsGuestClient ? MyShotGame : OtherShotGame;

            Team homestat = home?.Statistics.HomeStat;
            Team gueststat = guest?.Statistics.GuestStat;

            // A side with no row for this period prints blank in the "home - guest" text, e.g. "2
            // - ".
            TeamPeriod perstat = homestat?.PeriodStat.SingleOrDefault(x => x.Period.Number == period.Number);
            TeamPeriod guestperstat = gueststat?.PeriodStat.SingleOrDefault(x => x.Period.Number == period.Number);

            // A shootout period reports shootout goals and total attempts, and places home on the
            // left and guest on the right regardless of the period's side settings.
            if (period.Type == GameEnums.PeriodType.GWS)
            {
                Writer.WriteAttribute("PeriodResult", string.Format("{0} - {1}", perstat != null ? perstat.GWSG.ToString() : string.Empty, guestperstat != null ? guestperstat.GWSG.ToString() : string.Empty));
                Writer.WriteAttribute("PeriodShots", string.Format("{0} - {1}", perstat != null ? perstat.GWSTotal.ToString() : string.Empty, guestperstat != null ? guestperstat.GWSTotal.ToString() : string.Empty));
                // Each zone is fed by the recording that is not that team's client. For example,
                // when "me" is the home client, the home (left) zone reads the other recording.
                var sg_h = MyShotGame.IsHomeClient ? OtherShotGame : MyShotGame;
                var sg_g = MyShotGame.IsGuestClient ? OtherShotGame : MyShotGame;
                writeZone(period, sg_h, TeamEnums.Side.Left, MyShotGame.HomeTeam.Id);
                writeZone(period, sg_g, TeamEnums.Side.Right, MyShotGame.GuestTeam.Id);
            }
            else
            {
                Writer.WriteAttribute("PeriodResult", string.Format("{0} - {1}", perstat != null ? perstat.GoalFor.ToString() : string.Empty, guestperstat != null ? guestperstat.GoalFor.ToString() : string.Empty));
                Writer.WriteAttribute("PeriodShots", string.Format("{0} - {1}", perstat != null ? perstat.ShotsOnGoal.ToString() : string.Empty, guestperstat != null ? guestperstat.ShotsOnGoal.ToString() : string.Empty));
                // Left comes from HomeSide and right from GuestSide. If both settings resolve to
                // one team, e.g. HomeSide Left with GuestSide Left giving Home twice, the period
                // is rejected.
                var leftTeam = period.HomeSide == TeamEnums.Side.Left ? MyShotGame.HomeTeam : MyShotGame.GuestTeam;
                var rightTeam = period.GuestSide == TeamEnums.Side.Right ? MyShotGame.GuestTeam : MyShotGame.HomeTeam;

                if (leftTeam == rightTeam)
                {
                    throw new ArgumentOutOfRangeException("LeftTeam == RightTeam and not GWS");
                }

                // The left zone takes the recording not belonging to the left team's client, and
                // the right zone gets the remaining one. Example: left team is guest and "me" is
                // the guest client, so left uses OtherShotGame and right uses MyShotGame.
                var sg_left = leftTeam.IsHome ? (MyShotGame.IsHomeClient ? OtherShotGame : MyShotGame /*self*/) : (MyShotGame.IsGuestClient ? OtherShotGame : MyShotGame /*self*/);
                var sg_right = sg_left == MyShotGame ? OtherShotGame : MyShotGame;
                writeZone(period, sg_left, TeamEnums.Side.Left, leftTeam.Id);
                writeZone(period, sg_right, TeamEnums.Side.Right, rightTeam.Id);
            }

            Writer.WriteEndElement(); //Period
        }

        /// <summary>
        /// Writes one LeftZone or RightZone element for the defending team id given. The figures
        /// come from the given recording's own-side row for this period.
        /// </summary>
        private void writeZone(RENTELIO.Statistics.SingleGame.Shots.Domain.Period period, RENTELIO.Statistics.SingleGame.Shots.Domain.Game shotgame, TeamEnums.Side teamSide, int teamid)
        {
            if (teamSide == TeamEnums.Side.Left)
            {
                Writer.WriteStartElement("LeftZone");
            }
            else
            {
                Writer.WriteStartElement("RightZone");
            }

            // The period row is null when the recording is null or has no entry for this period
            // number; the != true check turns a null bool? into that case. Otherwise the row is
            // Home for a home-client recording and Guest for any other.
            Writer.WriteAttribute("DefendingTeamId", teamid);

            //Try getting data
            TeamPeriod teamperstat = shotgame?.Statistics.PeriodStat.Keys.Contains(period.Number) != true ? null : (shotgame.IsHomeClient ? shotgame.Statistics.PeriodStat[period.Number].Home : shotgame.Statistics.PeriodStat[period.Number].Guest);

            // A shootout row fills only SSG, G and SPG from its shootout counters and leaves the
            // other columns empty.
            if (teamperstat != null && period.Type == GameEnums.PeriodType.GWS)
            {
                Writer.WriteAttribute("SSG", teamperstat.GWSSSG);
                Writer.WriteAttribute("G", teamperstat.GWSG);
                Writer.WriteAttribute("SPG", teamperstat.GWSSPG);
                Writer.WriteAttribute("SBL", string.Empty);
                Writer.WriteAttribute("BDCK", string.Empty);
                Writer.WriteAttribute("PPShots", string.Empty);

            }
            else if (teamperstat != null)
            {
                // Regular periods fill every column, with PPShots taken from the row's power-play
                // shots on goal.
                Writer.WriteAttribute("SSG", teamperstat.SSG);
                Writer.WriteAttribute("G", teamperstat.GoalFor);
                Writer.WriteAttribute("SPG", teamperstat.SPG);
                Writer.WriteAttribute("SBL", teamperstat.SBL);
                Writer.WriteAttribute("BDCK", teamperstat.BDCK);
                Writer.WriteAttribute("PPShots", teamperstat.PPSOG);
            }
            else
            {
                Writer.WriteAttribute("SOG", string.Empty);
                Writer.WriteAttribute("G", string.Empty);
                Writer.WriteAttribute("SPG", string.Empty);
                Writer.WriteAttribute("SBL", string.Empty);
                Writer.WriteAttribute("BDCK", string.Empty);
                Writer.WriteAttribute("PPShots", string.Empty);
            }

            // AllowedGoals is always written and stays empty when there is no period row.
            Writer.WriteStartElement("AllowedGoals");
            if (teamperstat != null)
            {
                // The goals listed come from the same team row that fed the attributes above,
                // limited to this period and ordered by goal number.
                var helper = teamperstat.Team.Helper;
                var goalInfo = helper.Event.GoalInfoList();
                foreach (RENTELIO.Statistics.SingleGame.Shots.Domain.Helpers.Team.GoalInfo goalie in goalInfo.Where(x => x.Goal.PeriodNumber == period.Number).OrderBy(x => x.GoalNumber))
                {

                    writeGoal(goalie);

                }
            }
            Writer.WriteEndElement(); //Goal - AllowedGoals

            Writer.WriteEndElement(); //Zone
        }

        private void writeGoal(RENTELIO.Statistics.SingleGame.Shots.Domain.Helpers.Team.GoalInfo goal)
        {
            Writer.WriteStartElement("Goal");
            Writer.WriteAttribute("GameSituation", goal.Goal.GameSituation.ToString());
            // The goalie is the opposing team's goalkeeper at the time of the goal, or empty when
            // there is none.
            Writer.WriteAttribute("GoalieId", goal.Goal.Opposite.GoalKeeperOrNull != null ? goal.Goal.Opposite.GoalKeeperOrNull.Id.ToString() : string.Empty);

            // A name combining the scoring team's type and the goal's event id.
            var imgUri = String.Format("Goal_{0}_{1}", goal.Goal.Team.TeamType.ToString(), goal.Goal.EventId);

            Writer.WriteAttribute("ImageUri", imgUri);

            Writer.WriteAttribute("ShotType", goal.Goal.ShotType != null ? goal.Goal.ShotType.Description : string.Empty);


            // SituationType takes precedence over CausingSituation, and an empty value is written
            // when neither is set.
            if (goal.Goal.SituationType != null)
            {
                Writer.WriteAttribute("CausingSituation", goal.Goal.SituationType.Description);
            }
            else if (goal.Goal.CausingSituation != null)
            {
                Writer.WriteAttribute("CausingSituation", goal.Goal.CausingSituation.Description);
            }
            else
            {
                Writer.WriteAttribute("CausingSituation", string.Empty);

            }

            // Shootout goals have no game time, so Time is empty for them.
            if (goal.Goal.Period.Type != GameEnums.PeriodType.GWS)
            {
                Writer.WriteAttribute("Time", goal.Goal.TimeInPeriod.ToRENTELIOGameTimeFormat(true));
            }
            else
            {
                Writer.WriteAttribute("Time", string.Empty);
            }
            // The scoring side shows its running GoalNumber, and the other side shows the opposite
            // team's GoalsFor.
            Writer.WriteAttribute("CurrentGoalsHome", goal.Goal.Team.IsHome ? goal.GoalNumber : goal.Goal.Opposite.GoalsFor);
            Writer.WriteAttribute("CurrentGoalsGuest", goal.Goal.Team.IsGuest ? goal.GoalNumber : goal.Goal.Opposite.GoalsFor);
            Writer.WriteAttribute("ScoredByNo", goal.Goal.ScorerJersey);

            Writer.WriteEndElement(); //Goal
        }

        /// <summary>
        /// Writes onto the GameInformation element from the "me" recording. Information, Group and
        /// Venue are dereferenced without null checks.
        /// </summary>
        private void writeGameInformation()
        {
            var game = MyShotGame;
            Writer.WriteAttribute("Id", game.Id);
            //gameinformation -> tournamentGroup
            Writer.WriteAttribute("TournamentGroupId", game.Information.Group.Id);
            Writer.WriteAttribute("GroupNumber", game.Information.Group.Number);
            Writer.WriteAttribute("GroupDisplayName", game.Information.Group.DisplayName);

            Writer.WriteAttribute("GameNumber", game.Information.GameNumber);
            Writer.WriteAttribute("GameDate", game.Information.GameDateTime.ToRENTELIODateFormat());
            Writer.WriteAttribute("GameTime", game.Information.GameDateTime.ToRENTELIOTimeFormat());

            Writer.WriteAttribute("HomeTeamName", game.HomeTeam.Name);
            Writer.WriteAttribute("HomeTeamShortname", game.HomeTeam.Shortname);
            Writer.WriteAttribute("GuestTeamName", game.GuestTeam.Name);
            Writer.WriteAttribute("GuestTeamShortname", game.GuestTeam.Shortname);

            Writer.WriteAttribute("VenueName", game.Information.Venue.Name);
            Writer.WriteAttribute("VenueNumber", game.Information.Venue.Number);
        }

        private void writeReferees()
        {
            Writer.WriteStartElement("Referees");
            bool referee = false;
            var game = this.Game;
            // Referee rows are written only when the game record exists and lists at least one
            // official.
            if (game != null && game.Referees != null && game.Referees.Count() > 0)
            {
                // Looks up two referees and two linesmen by their order in the game. Sort restarts
                // at 1 for each type, and SingleOrDefault throws if two officials share a type and
                // order. The |= keeps referee true once any element has been written.
                referee |= writeReferee(game.Referees.SingleOrDefault(r => r.TypeInGame == RefereeEnums.Type.Referee && r.SortInGame == 1), 1);
                referee |= writeReferee(game.Referees.SingleOrDefault(r => r.TypeInGame == RefereeEnums.Type.Referee && r.SortInGame == 2), 2);
                referee |= writeReferee(game.Referees.SingleOrDefault(r => r.TypeInGame == RefereeEnums.Type.Linesman && r.SortInGame == 1), 1);
                referee |= writeReferee(game.Referees.SingleOrDefault(r => r.TypeInGame == RefereeEnums.Type.Linesman && r.SortInGame == 2), 2);

                referee |= writeReferee(game.Referees.SingleOrDefault(r => r.TypeInGame == RefereeEnums.Type.Referee && r.SortInGame == 1), 1);
            }

            //Add a referee if not set to avoid creating a problem during shot analysis import.
            if (!referee)
            {
                // The placeholder gets Sort 1, Id 1, empty name fields and the Referee type. It is
                // written only when no official was written above.
                Writer.WriteStartElement("Referee");
                Writer.WriteAttribute("Sort", 1);
                Writer.WriteAttribute("Id", 1);
                Writer.WriteAttribute("Lastname", string.Empty);
                Writer.WriteAttribute("Firstname", string.Empty);
                Writer.WriteAttribute("City", string.Empty);
                Writer.WriteAttribute("Country", string.Empty);
                Writer.WriteAttribute("RefereeType", RefereeEnums.Type.Referee.ToString());

                Writer.WriteEndElement(); //Referee
            }

            Writer.WriteEndElement(); //Referees
        }

        /// <summary>
        /// Writes nothing and returns false for a null referee. Otherwise it writes one Referee
        /// element, taking Country from Nationality, and returns true.
        /// </summary>
        private bool writeReferee(RENTELIO.Statistics.SingleGame.Game.Domain.Referee referee, int sort)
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

            Writer.WriteEndElement(); //Referee

            return true;
        }
    }

}
