/*
 * Builds an XML possession report for one face-off game and returns it as a UTF-8 MemoryStream.
 * Run refuses to work unless both shot games are present, has the face-off game compute its
 * possession statistics from the general game and the two shot games, and then writes game
 * information, referees, teams, game statistics, per-period tables and game-wide tables. Every
 * private write method writes through the shared Writer property that Run opens, so they only work
 * inside Run and in the order Run calls them. The per-period and game-wide sections reuse the same
 * row writers, keyed by a period id, with 0 passed for the game-wide figures.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.FaceOff;
using RENTELIO.Statistics.SingleGame.FaceOff.Domain;
using RENTELIO.Statistics.SingleGame.FaceOff.Statistics.Possession;
using RENTELIO.Types.Extensions;

namespace RENTELIO.Reports.FaceOff.PossessionReport
{
  /// <summary>
  /// Each call to Run calls CreatePossessionStatistics again on the same face-off game and replaces
  /// Writer with a new writer over a new stream.
  /// </summary>
  public class DataCreator
  {
    /// <summary>
    /// Source of team names, periods, the event helper and the Statistics object read by all four
    /// row writers.
    /// </summary>
    private Statistics.SingleGame.FaceOff.Domain.Game MyFaceOffGame { get; set; }
    /// <summary>
    /// May be null: writeReferees and writeGameStatistics check it and fall back to placeholder
    /// values, but it is still passed to CreatePossessionStatistics as is.
    /// </summary>
    private RENTELIO.Statistics.SingleGame.Game.Domain.Game Game { get; set; }
    private RENTELIO.Statistics.SingleGame.Shots.Domain.Game ShotsHome { get; set; }
    private RENTELIO.Statistics.SingleGame.Shots.Domain.Game ShotsGuest { get; set; }
    /// <summary>
    /// Null until Run assigns it, so calling any write method outside Run would fail.
    /// </summary>
    private XmlTextWriter Writer { get; set; }
    /// <summary>
    /// Set once in the constructor and checked at the start of Run, so missing shot data is only
    /// reported when the report is requested.
    /// </summary>
    private bool ShotsHomeAndGuestExists { get; set; }

    public DataCreator(Statistics.SingleGame.FaceOff.Domain.Game me, Statistics.SingleGame.Game.Domain.Game game, Statistics.SingleGame.Shots.Domain.Game home, Statistics.SingleGame.Shots.Domain.Game guest)
    {
      MyFaceOffGame = me;
      Game    = game;
      ShotsHome = home;
      ShotsGuest = guest;
      // No argument is checked here; a null shot game only surfaces as the message thrown by Run.
      ShotsHomeAndGuestExists = ShotsHome != null && ShotsGuest != null;
    }

    public MemoryStream Run()
    {
      // Fails before any statistics are computed or any XML is written, so a failed call leaves no
      // partial stream behind.
      if (!ShotsHomeAndGuestExists)
        throw new Types.Infrastructure.Messages.MessageException("Game needs to be opened in ShotClients!");

      // Must come before any writing, because the row writers only read MyFaceOffGame.Statistics
      // after this call has been made with the game and both shot games.
      MyFaceOffGame.CreatePossessionStatistics(Game, ShotsHome, ShotsGuest);

      MemoryStream m = new MemoryStream();
      Writer = new XmlTextWriter(m, System.Text.Encoding.UTF8);
      
      Writer.WriteStartDocument();
      Writer.WriteStartElement("GameData");

      // GameInformation stays open while Referees, Teams and GameStatistics are written, so all
      // three become its children in the output.
      Writer.WriteStartElement("GameInformation");
      // Must directly follow the opening of GameInformation: an XmlWriter accepts attributes only
      // before the element gets child content, so writing them after writeReferees would fail.
      writeGameInformation();
      writeReferees();
      writeTeams();
      // GameStatistics is left open so that writeGameStatistics can add its attributes first and
      // PeriodStatistics and GamePossessionStatistics then nest inside it.
      Writer.WriteStartElement("GameStatistics");
      writeGameStatistics();
      Writer.WriteStartElement("PeriodStatistics");
      writePeriodStatistics();
      // Closes PeriodStatistics only; GameStatistics remains open for the game-wide section.
      Writer.WriteEndElement();
      Writer.WriteStartElement("GamePossessionStatistics");
      writeGamePossessionStatistics();
      Writer.WriteEndElement();

      // These three calls close GameStatistics, GameInformation and GameData, in that order.
      Writer.WriteEndElement();
      Writer.WriteEndElement();
      Writer.WriteEndElement();

      Writer.WriteEndDocument();
      // Closing flushes the buffered XML into m before it is returned.
      Writer.Close();

      return m;
    }

    /// <summary>
    /// Writes attributes onto the open GameInformation element and dereferences Information, Group,
    /// Venue and both teams without null checks, so all of them must be set.
    /// </summary>
    private void writeGameInformation()
    {
      Statistics.SingleGame.FaceOff.Domain.Game game = MyFaceOffGame;

      Writer.WriteAttribute("Id", game.Id);

      Writer.WriteAttribute("TournamentGroupId", game.Information.Group.Id);
      Writer.WriteAttribute("GroupNumber", game.Information.Group.Number);
      Writer.WriteAttribute("GroupDisplayName", game.Information.Group.DisplayName);
      Writer.WriteAttribute("GameNumber", game.Information.GameNumber);
      // The single GameDateTime value is split into separate date and time attributes by the
      // project's formatting extensions.
      Writer.WriteAttribute("GameDate", game.Information.GameDateTime.ToRENTELIODateFormat());
      Writer.WriteAttribute("GameTime", game.Information.GameDateTime.ToRENTELIOTimeFormat());

      Writer.WriteAttribute("HomeTeamName", game.HomeTeam.Name);
      Writer.WriteAttribute("HomeTeamShortname", game.HomeTeam.Shortname);
      Writer.WriteAttribute("GuestTeamName", game.GuestTeam.Name);
      Writer.WriteAttribute("GuestTeamShortname", game.GuestTeam.Shortname);

      Writer.WriteAttribute("VenueName", game.Information.Venue.Name);
      Writer.WriteAttribute("VenueNumber", game.Information.Venue.Number);
    }

    /// <summary>
    /// Writes up to five Referee elements in a fixed order (two referees, two additional officials,
    /// one on-ice official), or one placeholder when none is found, so Referees is never empty.
    /// </summary>
    private void writeReferees()
    {
      Writer.WriteStartElement("Referees");
      Boolean exists = false;
      Statistics.SingleGame.Game.Domain.Game game = this.Game;

      // A null game, null list or empty list skips all lookups and leads straight to the
      // placeholder.
      if (game != null && game.Referees != null && game.Referees.Count() > 0)
      {
        // SingleOrDefault throws InvalidOperationException if two referees share the same type and
        // SortInGame, so duplicates in the game data abort the report. The compound |= evaluates
        // every lookup even once exists is true.
        exists |= writeReferee(game.Referees.SingleOrDefault(r => r.TypeInGame == Base.Enums.RefereeEnums.Type.Referee && r.SortInGame == 1), 1);
        exists |= writeReferee(game.Referees.SingleOrDefault(r => r.TypeInGame == Base.Enums.RefereeEnums.Type.Referee && r.SortInGame == 2), 2);
        // The Sort attribute is the position within its own type, so additional officials reuse 1
        // and 2 and the on-ice official gets 1; RefereeType tells the rows apart.
        exists |= writeReferee(game.Referees.SingleOrDefault(r => r.TypeInGame == Base.Enums.RefereeEnums.Type.Additional && r.SortInGame == 1), 1);
        exists |= writeReferee(game.Referees.SingleOrDefault(r => r.TypeInGame == Base.Enums.RefereeEnums.Type.Additional && r.SortInGame == 2), 2);
        exists |= writeReferee(game.Referees.SingleOrDefault(r => r.TypeInGame == Base.Enums.RefereeEnums.Type.OnIceOfficial && r.SortInGame == 1), 1);
      }
      // Reached when the game has no referees or none matches the five type and sort pairs; the
      // placeholder uses Id 1, empty text fields and type Referee.
      if (!exists)
      {
        Writer.WriteStartElement("Referee");
        Writer.WriteAttribute("Sort", 1);
        Writer.WriteAttribute("Id", 1);
        Writer.WriteAttribute("Lastname", string.Empty);
        Writer.WriteAttribute("Firstname", string.Empty);
        Writer.WriteAttribute("City", string.Empty);
        Writer.WriteAttribute("Country", string.Empty);
        Writer.WriteAttribute("RefereeType", Base.Enums.RefereeEnums.Type.Referee.ToString());
        Writer.WriteEndElement();
      }
      Writer.WriteEndElement();
    }

    /// <summary>
    /// Returns false and writes nothing for a null referee, which lets writeReferees tell whether
    /// any real referee was written.
    /// </summary>
    private bool writeReferee(Statistics.SingleGame.Game.Domain.Referee referee, int sort)
    {
      if (referee == null)
        return false;

      Writer.WriteStartElement("Referee");
      // Sort comes from the caller rather than from referee.SortInGame; the two match for each
      // call writeReferees makes.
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

    private void writeTeams()
    {
      Writer.WriteStartElement("Teams");
      writeTeam(MyFaceOffGame.HomeTeam);
      writeTeam(MyFaceOffGame.GuestTeam);
      Writer.WriteEndElement();
    }

    /// <summary>
    /// Called for home then guest, so the first Team element is always the home team.
    /// </summary>
    private void writeTeam(Team team)
    {
      Writer.WriteStartElement("Team");
      Writer.WriteAttribute("Id", team.Id);
      Writer.WriteAttribute("Name", team.Name);
      Writer.WriteAttribute("Type", team.TeamType.ToString());

      // Written empty for every team so the attribute is always present in the output.
      Writer.WriteAttribute("JerseyColor", string.Empty);

      Writer.WriteAttribute("Shortname", team.Shortname);
      
      Writer.WriteEndElement();
    }

    /// <summary>
    /// Both branches write the same six attribute names, so a report without the general game keeps
    /// the same shape with empty values.
    /// </summary>
    private  void writeGameStatistics()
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
    }

    /// <summary>
    /// Periods are written in ascending Number order, whatever order the collection holds them in.
    /// </summary>
    private void writePeriodStatistics()
    {
      foreach (Statistics.SingleGame.FaceOff.Domain.Period p in MyFaceOffGame.Periods.OrderBy(x => x.Number))
        writePeriod(p);
    }

    private void writePeriod(Statistics.SingleGame.FaceOff.Domain.Period p)
    {
      // A period without events gets no Period element at all, so the list of periods in the
      // output can have gaps.
      if (!MyFaceOffGame.Helper.Event.PeriodHasEvents(p.Number))
        return; // no events to generate period data


      Writer.WriteStartElement("Period");
      Writer.WriteAttribute("Period", p.Number);
      Writer.WriteAttribute("Label", p.DisplayName);
      // Always written empty.
      Writer.WriteAttribute("GamePeriodStatus", string.Empty);

      writePeriodPossessionStatistics(p.Number);

      Writer.WriteEndElement();
    }

    /// <summary>
    /// Each Period element holds the same three tables as the game-wide section, computed for this
    /// period number only.
    /// </summary>
    private void writePeriodPossessionStatistics(int periodnumber)
    {
      Writer.WriteStartElement("PossessionStatistics");
      writePossessionByTeam(periodnumber);
      writePossessionByZone(periodnumber);
      writeGainingByTeam(periodnumber);
      Writer.WriteEndElement();
    }

    /// <summary>
    /// Passes 0 as the period id for the game-wide tables, then adds an efficiency table that
    /// exists only at game level and takes no period id.
    /// </summary>
    private void writeGamePossessionStatistics()
    {
      writePossessionByTeam(0);
      writePossessionByZone(0);
      writeGainingByTeam(0);
      writeEfficiencyByTeam();
    }

    /// <summary>
    /// Writes nine rows: Sort 1 to 4 are Home (Total, EQ, PP, SH), Sort 5 to 8 are Guest in the
    /// same order, and Sort 9 is the combined Total. The same layout is used for ByZone and
    /// GainingByZone.
    /// </summary>
    private void writePossessionByTeam(int pid)
    {
      Writer.WriteStartElement("ByTeam");
      writePossessionByTeamRow(pid, 1, PossessionTeam.Home, PossessionTeamAdv.Total);
      writePossessionByTeamRow(pid, 2, PossessionTeam.Home, PossessionTeamAdv.EQ);
      writePossessionByTeamRow(pid, 3, PossessionTeam.Home, PossessionTeamAdv.PP);
      writePossessionByTeamRow(pid, 4, PossessionTeam.Home, PossessionTeamAdv.SH);

      writePossessionByTeamRow(pid, 5, PossessionTeam.Guest, PossessionTeamAdv.Total);
      writePossessionByTeamRow(pid, 6, PossessionTeam.Guest, PossessionTeamAdv.EQ);
      writePossessionByTeamRow(pid, 7, PossessionTeam.Guest, PossessionTeamAdv.PP);
      writePossessionByTeamRow(pid, 8, PossessionTeam.Guest, PossessionTeamAdv.SH);

      // The combined row is team Total with advantage Total; team Total is never paired with EQ,
      // PP or SH.
      writePossessionByTeamRow(pid, 9, PossessionTeam.Total, PossessionTeamAdv.Total);
      Writer.WriteEndElement();
    }

    /// <summary>
    /// Same nine-row layout as writePossessionByTeam, but with rink zones rather than the
    /// possessing team's zones.
    /// </summary>
    private void writePossessionByZone(int pid)
    {

      Writer.WriteStartElement("ByZone");
      writePossessionByZoneRow(pid, 1, PossessionTeam.Home, PossessionTeamAdv.Total);
      writePossessionByZoneRow(pid, 2, PossessionTeam.Home, PossessionTeamAdv.EQ);
      writePossessionByZoneRow(pid, 3, PossessionTeam.Home, PossessionTeamAdv.PP);
      writePossessionByZoneRow(pid, 4, PossessionTeam.Home, PossessionTeamAdv.SH);

      writePossessionByZoneRow(pid, 5, PossessionTeam.Guest, PossessionTeamAdv.Total);
      writePossessionByZoneRow(pid, 6, PossessionTeam.Guest, PossessionTeamAdv.EQ);
      writePossessionByZoneRow(pid, 7, PossessionTeam.Guest, PossessionTeamAdv.PP);
      writePossessionByZoneRow(pid, 8, PossessionTeam.Guest, PossessionTeamAdv.SH);

      writePossessionByZoneRow(pid, 9, PossessionTeam.Total, PossessionTeamAdv.Total);
      Writer.WriteEndElement();
    }

    /// <summary>
    /// Despite its name, this writes a GainingByZone element whose rows split gains by the
    /// possessing team's offensive, neutral and defensive zones.
    /// </summary>
    private void writeGainingByTeam(int pid)
    {
      Writer.WriteStartElement("GainingByZone");
      writeGainingByTeamRow(pid, 1, PossessionTeam.Home, PossessionTeamAdv.Total);
      writeGainingByTeamRow(pid, 2, PossessionTeam.Home, PossessionTeamAdv.EQ);
      writeGainingByTeamRow(pid, 3, PossessionTeam.Home, PossessionTeamAdv.PP);
      writeGainingByTeamRow(pid, 4, PossessionTeam.Home, PossessionTeamAdv.SH);

      writeGainingByTeamRow(pid, 5, PossessionTeam.Guest, PossessionTeamAdv.Total);
      writeGainingByTeamRow(pid, 6, PossessionTeam.Guest, PossessionTeamAdv.EQ);
      writeGainingByTeamRow(pid, 7, PossessionTeam.Guest, PossessionTeamAdv.PP);
      writeGainingByTeamRow(pid, 8, PossessionTeam.Guest, PossessionTeamAdv.SH);

      writeGainingByTeamRow(pid, 9, PossessionTeam.Total, PossessionTeamAdv.Total);
      Writer.WriteEndElement();
    }

    /// <summary>
    /// Only eight rows: there is no combined Total row, since each row pairs a team with its
    /// opponent.
    /// </summary>
    private void writeEfficiencyByTeam()
    {
      Writer.WriteStartElement("EfficiencyByTeam");
      writeEffiecencyRow(1, PossessionTeam.Home, PossessionTeamAdv.Total);
      writeEffiecencyRow(2, PossessionTeam.Home, PossessionTeamAdv.EQ);
      writeEffiecencyRow(3, PossessionTeam.Home, PossessionTeamAdv.PP);
      writeEffiecencyRow(4, PossessionTeam.Home, PossessionTeamAdv.SH);

      writeEffiecencyRow(5, PossessionTeam.Guest, PossessionTeamAdv.Total);
      writeEffiecencyRow(6, PossessionTeam.Guest, PossessionTeamAdv.EQ);
      writeEffiecencyRow(7, PossessionTeam.Guest, PossessionTeamAdv.PP);
      writeEffiecencyRow(8, PossessionTeam.Guest, PossessionTeamAdv.SH);
      Writer.WriteEndElement();
    }

    /// <summary>
    /// Reads four TimeInfo cells from the ByTeam table for one period, team and advantage, and
    /// writes count, average, time and percentage for each as attributes of one TeamPossession row.
    /// </summary>
    private void writePossessionByTeamRow(int periodid, int sort, PossessionTeam team, PossessionTeamAdv adv)
    {
      ByTeam pos = MyFaceOffGame.Statistics.PossessionByTeam;
      // Zones are AZ, NZ and DZ from the possessing team's point of view. PossessionZoneType.Total
      // is read as the all-zones figure and written as the Total attributes.
      TimeInfo AZ =  pos[periodid, team, PossessionZoneType.Offensive, adv];
      TimeInfo NZ =  pos[periodid, team, PossessionZoneType.Neutral, adv];
      TimeInfo DZ =  pos[periodid, team, PossessionZoneType.Defensive, adv];
      TimeInfo TO =  pos[periodid, team, PossessionZoneType.Total, adv];

      // GS is the advantage name (for example "PP" for Home PP) and is empty for any Total
      // advantage or Total team. The same rule is repeated in all four row writers and must stay
      // the same in each of them to keep the tables aligned.
      string gs = adv == PossessionTeamAdv.Total ? string.Empty : (team == PossessionTeam.Total ? string.Empty : adv.ToString());

      // Example: Home Total is labelled with the home team name, Home PP with PP.AsLabel(), and
      // team Total with "Total". This is shared by all four row writers.
      string label = string.Empty;
      if (team == PossessionTeam.Total)
        label = "Total";
      else if (team == PossessionTeam.Home && adv == PossessionTeamAdv.Total)
        label = MyFaceOffGame.HomeTeam.Name;
      else if (team == PossessionTeam.Guest && adv == PossessionTeamAdv.Total)
        label = MyFaceOffGame.GuestTeam.Name;
      else
        label = adv.AsLabel();

      Writer.WriteStartElement("TeamPossession");
      Writer.WriteAttribute("Sort", sort);
      Writer.WriteAttribute("GS", gs);
      Writer.WriteAttribute("Label", label);

      Writer.WriteAttribute("AZPossessions", AZ.Count);
      Writer.WriteAttribute("AZPossessionAvg", AZ.AverageDisplay);
      Writer.WriteAttribute("AZTime", AZ.TimeDisplay);
      Writer.WriteAttribute("AZPercentage", AZ.PercentageDisplay);

      Writer.WriteAttribute("NZPossessions", NZ.Count);
      Writer.WriteAttribute("NZPossessionAvg", NZ.AverageDisplay);
      Writer.WriteAttribute("NZTime", NZ.TimeDisplay);
      Writer.WriteAttribute("NZPercentage", NZ.PercentageDisplay);

      Writer.WriteAttribute("DZPossessions", DZ.Count);
      Writer.WriteAttribute("DZPossessionAvg", DZ.AverageDisplay);
      Writer.WriteAttribute("DZTime", DZ.TimeDisplay);
      Writer.WriteAttribute("DZPercentage", DZ.PercentageDisplay);

      Writer.WriteAttribute("TotalPossessions", TO.Count);
      Writer.WriteAttribute("TotalPossessionAvg", TO.AverageDisplay);
      Writer.WriteAttribute("TotalTime", TO.TimeDisplay);
      Writer.WriteAttribute("TotalPercentage", TO.PercentageDisplay);

      Writer.WriteEndElement();
    }

    /// <summary>
    /// Produces a ZonePossession row with the same Sort, GS and Label values as the ByTeam row of
    /// the same sort, so the two tables line up row by row.
    /// </summary>
    private void writePossessionByZoneRow(int periodid, int sort, PossessionTeam team, PossessionTeamAdv adv)
    {
      ByZone pos = MyFaceOffGame.Statistics.PossessionByZone;
      // Unlike ByTeam, these zones are the rink zones named after the home and guest teams rather
      // than the possessing team's view. PossessionZoneTeam.Total is the all-zones figure.
      TimeInfo HZ = pos[periodid, team, PossessionZoneTeam.Home, adv];
      TimeInfo NZ = pos[periodid, team, PossessionZoneTeam.Neutral, adv];
      TimeInfo GZ = pos[periodid, team, PossessionZoneTeam.Guest, adv];
      TimeInfo TO = pos[periodid, team, PossessionZoneTeam.Total, adv];

      string gs = adv == PossessionTeamAdv.Total ? string.Empty : (team == PossessionTeam.Total ? string.Empty : adv.ToString());

      string label = string.Empty;
      if (team == PossessionTeam.Total)
        label = "Total";
      else if (team == PossessionTeam.Home && adv == PossessionTeamAdv.Total)
        label = MyFaceOffGame.HomeTeam.Name;
      else if (team == PossessionTeam.Guest && adv == PossessionTeamAdv.Total)
        label = MyFaceOffGame.GuestTeam.Name;
      else
        label = adv.AsLabel();

      Writer.WriteStartElement("ZonePossession");
      Writer.WriteAttribute("Sort", sort);
      Writer.WriteAttribute("GS", gs);
      Writer.WriteAttribute("Label", label);

      Writer.WriteAttribute("HZPossessions", HZ.Count);
      Writer.WriteAttribute("HZPossessionAvg", HZ.AverageDisplay);
      Writer.WriteAttribute("HZTime", HZ.TimeDisplay);
      Writer.WriteAttribute("HZPercentage", HZ.PercentageDisplay);

      Writer.WriteAttribute("NZPossessions", NZ.Count);
      Writer.WriteAttribute("NZPossessionAvg", NZ.AverageDisplay);
      Writer.WriteAttribute("NZTime", NZ.TimeDisplay);
      Writer.WriteAttribute("NZPercentage", NZ.PercentageDisplay);

      Writer.WriteAttribute("GZPossessions", GZ.Count);
      Writer.WriteAttribute("GZPossessionAvg", GZ.AverageDisplay);
      Writer.WriteAttribute("GZTime", GZ.TimeDisplay);
      Writer.WriteAttribute("GZPercentage", GZ.PercentageDisplay);

      Writer.WriteAttribute("TotalPossessions", TO.Count);
      Writer.WriteAttribute("TotalPossessionAvg", TO.AverageDisplay);
      Writer.WriteAttribute("TotalTime", TO.TimeDisplay);
      Writer.WriteAttribute("TotalPercentage", TO.PercentageDisplay);

      Writer.WriteEndElement();
    }

    /// <summary>
    /// Reads GainingInfo per zone from MyFaceOffGame.Statistics.Gaining with the same period, team,
    /// zone and advantage keys as the ByTeam table.
    /// </summary>
    private void writeGainingByTeamRow(int periodid, int sort, PossessionTeam team, PossessionTeamAdv adv)
    {
      Gaining gai = MyFaceOffGame.Statistics.Gaining;

      GainingInfo AZ = gai[periodid, team, PossessionZoneType.Offensive, adv];
      GainingInfo NZ = gai[periodid, team, PossessionZoneType.Neutral, adv];
      GainingInfo DZ = gai[periodid, team, PossessionZoneType.Defensive, adv];
      // PossessionZoneType.Total is the all-zones cell, written as the Total attributes.
      GainingInfo TO = gai[periodid, team, PossessionZoneType.Total, adv];

      string gs = adv == PossessionTeamAdv.Total ? string.Empty : (team == PossessionTeam.Total ? string.Empty : adv.ToString());

      string label = string.Empty;
      if (team == PossessionTeam.Total)
        label = "Total";
      else if (team == PossessionTeam.Home && adv == PossessionTeamAdv.Total)
        label = MyFaceOffGame.HomeTeam.Name;
      else if (team == PossessionTeam.Guest && adv == PossessionTeamAdv.Total)
        label = MyFaceOffGame.GuestTeam.Name;
      else
        label = adv.AsLabel();

      Writer.WriteStartElement("GainingPossession");
      Writer.WriteAttribute("Sort", sort);
      Writer.WriteAttribute("GS", gs);
      Writer.WriteAttribute("Label", label);

      Writer.WriteAttribute("AZGains", AZ.Gains);
      Writer.WriteAttribute("AZAttempts", AZ.Attempts);
      Writer.WriteAttribute("AZGainPercentage", AZ.GEPercentageDisplay);
      Writer.WriteAttribute("AZGF", AZ.GoalsFor);

      Writer.WriteAttribute("NZGains", NZ.Gains);
      Writer.WriteAttribute("NZAttempts", NZ.Attempts);
      Writer.WriteAttribute("NZGainPercentage", NZ.GEPercentageDisplay);
      Writer.WriteAttribute("NZGF", NZ.GoalsFor);

      Writer.WriteAttribute("DZGains", DZ.Gains);
      Writer.WriteAttribute("DZAttempts", DZ.Attempts);
      Writer.WriteAttribute("DZGainPercentage", DZ.GEPercentageDisplay);
      Writer.WriteAttribute("DZGF", DZ.GoalsFor);

      Writer.WriteAttribute("TotalGains", TO.Gains);
      Writer.WriteAttribute("TotalAttempts", TO.Attempts);
      Writer.WriteAttribute("TotalGainPercentage", TO.GEPercentageDisplay);
      Writer.WriteAttribute("TotalGF", TO.GoalsFor);

      Writer.WriteEndElement();
    }

    /// <summary>
    /// Efficiency is indexed by team and advantage only, so this row is always game-wide. Three
    /// cells are read: home for this row's own figures, guest for the Against counts, and comp for
    /// the Against averages.
    /// </summary>
    private void writeEffiecencyRow(int sort, PossessionTeam team, PossessionTeamAdv adv)
    {
      EfficiencyInfo home = MyFaceOffGame.Statistics.Efficiency[team, adv];
      // Example: for the Home PP row, guest is Guest at PP.ToOpposite(). Its steals, goals,
      // icings, attempts and shots become this row's Turnovers and Against figures.
      EfficiencyInfo guest = MyFaceOffGame.Statistics.Efficiency[team.ToOpposite(), adv.ToOpposite()];
      // comp is the opponent at the same advantage, not the opposite one. For the Home PP row it
      // is Guest at PP, and its GF, attempt and SOG averages are written as this row's Against
      // averages.
      EfficiencyInfo comp = MyFaceOffGame.Statistics.Efficiency[team.ToOpposite(), adv];

      string gs = adv == PossessionTeamAdv.Total ? string.Empty : (team == PossessionTeam.Total ? string.Empty : adv.ToString());

      string label = string.Empty;
      if (team == PossessionTeam.Total)
        label = "Total";
      else if (team == PossessionTeam.Home && adv == PossessionTeamAdv.Total)
        label = MyFaceOffGame.HomeTeam.Name;
      else if (team == PossessionTeam.Guest && adv == PossessionTeamAdv.Total)
        label = MyFaceOffGame.GuestTeam.Name;
      else
        label = adv.AsLabel();

      Writer.WriteStartElement("Efficiency");

      Writer.WriteAttribute("Sort", sort);
      Writer.WriteAttribute("GS", gs);
      Writer.WriteAttribute("Label", label);

      Writer.WriteAttribute("PossessionTime", home.TimeDisplay);
      Writer.WriteAttribute("PossessionAverage", home.AverageDisplay);
      Writer.WriteAttribute("MaxPosessionTime", home.MaxDisplay);
      Writer.WriteAttribute("Steals", home.Steals);
      // Against counts come from guest, so for example Turnovers is the opponent's Steals in the
      // opposite advantage state.
      Writer.WriteAttribute("Turnovers", guest.Steals);
      Writer.WriteAttribute("GoalsFor", home.Goals);
      Writer.WriteAttribute("GoalsAgainst", guest.Goals);
      Writer.WriteAttribute("IcingsFor", home.Icings);
      Writer.WriteAttribute("IcingsAgainst", guest.Icings);
      Writer.WriteAttribute("AttemptsFor", home.Attempts);
      Writer.WriteAttribute("AttemptsAgainst", guest.Attempts);
      Writer.WriteAttribute("ShotsOnGoalFor", home.ShotsOnGoal);
      Writer.WriteAttribute("ShotsOnGoalAgainst", guest.ShotsOnGoal);

      // The For averages come from this row's own cell, while the Against averages below come from
      // comp.
      Writer.WriteAttribute("GoalsForAverage", home.GFAvgDisplay);
      Writer.WriteAttribute("AttemptsForAverage", home.AttAvgDisplay);
      Writer.WriteAttribute("SOGForAverage", home.SOGAvgDisplay);
      Writer.WriteAttribute("GoalsAgainstAverage", comp.GFAvgDisplay);
      Writer.WriteAttribute("AttemptsAgainstAverage", comp.AttAvgDisplay);
      Writer.WriteAttribute("SOGAgainstAverage", comp.SOGAvgDisplay);
      // Only the Total rows (sort 1 and 5) get the possession-time goal averages; the EQ, PP and
      // SH rows leave out both attributes.
      if (adv == PossessionTeamAdv.Total)
      {
        Writer.WriteAttribute("GoalForPossessionTimeAverage", home.GFPTDisplay);
        Writer.WriteAttribute("GoalAgainstPossessionTimeAverage", guest.GFPTDisplay);
      }

      Writer.WriteEndElement();
    }
  }
}
