/*
 * Builds one game's files as XML text for 024's parsers and wraps them in GameFile, ShotFile,
 * ToIFile or FaceOffFile. Info writes the shared game information followed by the events. File
 * puts both under a GameData root that carries the CreatedAt stamp and, when given, a ClientType.
 * Numbered gives the events their Ids in order before each public builder hands the document to
 * its parser type. Shootout builds on Game by passing extra events, which Game appends after its
 * own fixed ones so the Ids keep running. PdfText stands apart: it pulls the text out of a PDF's
 * content streams for report tests to search.
 */
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using RENTELIO.Statistics.SingleGame.FaceOff;
using RENTELIO.Statistics.SingleGame.Game;
using RENTELIO.Statistics.SingleGame.Shots;
using RENTELIO.Statistics.SingleGame.ToI;

namespace Selderex.Tests.Reports
{
    /// <summary>
    /// Minimal files of one game, in the format 024's parsers read: the game file (both teams, a home
    /// goal and a guest penalty in period 1), the two shot files (one home shot on goal), the two
    /// time-on-ice files (one 45-second home shift) and the face-off file (one home win).
    /// Home: Hawks (11), goalie #1 (101), centre #17 Sam Scorer (102). Guest: Vipers (22), goalie #30
    /// (201), centre #9 Sid Sinner (202).
    /// </summary>
    internal static class ReportFiles
    {
        /// <summary>
        /// Spliced in verbatim as an attribute, so the same stamp ends up on the GameData root and
        /// on most GameEvent elements.
        /// </summary>
        private const string At = "CreatedAt=\"20240301 18:00:00\"";

        /// <summary>
        /// The events are inserted as raw text inside GameEvents, so callers must pass well-formed
        /// XML. The result has two sibling root elements and only parses inside File's GameData
        /// wrapper.
        /// </summary>
        private static string Info(string events) => $@"
<GameInformation Id=""7"" GameNumber=""42"" GameDate=""2024-03-01"" GameTime=""19:00:00"">
  <Season Id=""1"" Name=""2024"" /><Venue Id=""3"" Name=""North Arena"" Number=""1"" />
  <Tournament Id=""4"" Name=""League"" District=""North"" /><Group Id=""5"" Name=""A"" Number=""1"" DisplayName=""Group A"" />
  <Setup>
    <Periods><Regular Count=""3"" Length=""1200"" /></Periods>
    <Roster AllowedPlayers=""20"" AllowedGoalkeepers=""2"" />
    <PenaltyGroup Id=""1"" Name=""Standard"">
      <Minutes><Minute Id=""1"" Text=""2"" PIS=""120"" TypeId=""1"" /></Minutes>
      <Types><Type Id=""1"" Name=""Minor"" Sort=""1"" /></Types>
      <Offences><Offence Id=""10"" Code=""10"" Offence=""HOOK"" Description=""Hooking""><Type Id=""1""><M Id=""1"" Sort=""1"" /></Type></Offence></Offences>
    </PenaltyGroup>
    <Colors /><TeamOfficialTypes />
    <ActionTypes><Type Id=""2"" Name=""Shot on goal"" Sort=""1"" Sign=""S"" Code=""SSG"" /></ActionTypes>
    <CausingSituations /><GoalShotTypes /><OutOfGameTypes />
    <Zones><Zone Id=""2"" Name=""Neutral Zone"" Sort=""1"" Code=""NZ"" /></Zones>
  </Setup>
  <Teams>
    <Team Type=""Home"" Id=""11"" Name=""Hawks"" Shortname=""HAW""><Players>
      <Player Id=""101"" JerseyNumber=""1"" Lastname=""Keeper"" Firstname=""Kim"" Birthdate=""2000-01-01"" Position=""0"" Line=""0"" />
      <Player Id=""102"" JerseyNumber=""17"" Lastname=""Scorer"" Firstname=""Sam"" Birthdate=""2000-01-01"" Position=""4"" Line=""1"" />
    </Players><Officials /></Team>
    <Team Type=""Guest"" Id=""22"" Name=""Vipers"" Shortname=""VIP""><Players>
      <Player Id=""201"" JerseyNumber=""30"" Lastname=""Goalie"" Firstname=""Gus"" Birthdate=""2000-01-01"" Position=""0"" Line=""0"" />
      <Player Id=""202"" JerseyNumber=""9"" Lastname=""Sinner"" Firstname=""Sid"" Birthdate=""2000-01-01"" Position=""4"" Line=""1"" />
    </Players><Officials /></Team>
  </Teams>
  <Referees />
</GameInformation>
<GameEvents>{events}</GameEvents>";

        /// <summary>
        /// A null clientType leaves the attribute out, as for the game file. Otherwise, for
        /// example, File(2, ...) yields a GameData root with ClientType="2" after CreatedAt.
        /// </summary>
        private static XDocument File(int? clientType, string events) =>
            XDocument.Parse($"<GameData {At}{(clientType.HasValue ? $" ClientType=\"{clientType}\"" : "")}>{Info(events)}</GameData>");

        /// <summary>
        /// Both players start: the goalie on line GK and the skater at centre on line One. Game
        /// passes (11, 101, 102) and (22, 201, 202).
        /// </summary>
        private static string Roster(int team, int gk, int skater) =>
            $@"<GameEvent Type=""TeamRoster"" TeamId=""{team}"" {At}><TeamRoster><PlayersInGame>
  <PlayerInGame PlayerId=""{gk}"" Line=""GK"" Position=""GK"" Starts=""1"" />
  <PlayerInGame PlayerId=""{skater}"" Line=""One"" Position=""CE"" Starts=""1"" />
</PlayersInGame></TeamRoster></GameEvent>";

        /// <summary>
        /// times carries StartTime and EndTime attributes, or nothing. Unstarted passes an empty
        /// string, which leaves only a stray space inside the element.
        /// </summary>
        private static string GamePeriod(string status, string times, int number = 1, string type = "Regular") =>
            $@"<GameEvent Type=""Period"" {At}><Period Number=""{number}"" Status=""{status}"" PeriodType=""{type}"" ActualPeriodLength=""1200"" {times} /></GameEvent>";

        /// <summary>
        /// Period 1 of a shot, time-on-ice or face-off file: home plays left.
        /// </summary>
        private const string SidePeriod =
            @"<GameEvent Type=""Period"" " + At + @"><Period Number=""1"" PeriodType=""Regular"" Home=""Left"" Guest=""Right"" Origin=""Source"" /></GameEvent>";

        /// <summary>
        /// Events are numbered here, in order, as the parsers demand.
        /// </summary>
        private static string Numbered(params string[] events)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < events.Length; i++)
            {
                // Every occurrence of the opening tag gets the Id, so each string must hold
                // exactly one GameEvent. Three events get Ids 1, 2 and 3.
                sb.Append(events[i].Replace("<GameEvent ", $"<GameEvent Id=\"{i + 1}\" "));
            }
            return sb.ToString();
        }

        /// <summary>
        /// The caller's events come after the seven fixed ones and are numbered with them, so the
        /// first extra event gets Id 8.
        /// </summary>
        public static GameFile Game(params string[] more) => new GameFile(File(null, Numbered(new[] {
            Roster(11, 101, 102),
            Roster(22, 201, 202),
            $@"<GameEvent Type=""GameStatus"" {At}><GameStatus Status=""InProgress"" /></GameEvent>",
            GamePeriod("InProgress", @"StartTime=""19:00:00"""),
            $@"<GameEvent Type=""Goal"" TeamId=""11"" Period=""1"" Time=""300"" {At}><Goal GameSituation=""EQ"" Scorer=""102"" OpponentGoalie=""201""><Positive P1=""102"" /><Negative P1=""202"" /></Goal></GameEvent>",
            $@"<GameEvent Type=""Penalty"" TeamId=""22"" Period=""1"" Time=""600"" {At}><Penalty PlayerId=""202""><Offence OffenceId=""10"" TypeId=""1""><Minutes Sort=""1"" MinutesId=""1"" /></Offence></Penalty></GameEvent>",
            GamePeriod("Ended", @"StartTime=""19:00:00"" EndTime=""19:25:00""") }.Concat(more).ToArray())));

        /// <summary>
        /// The game above, tied 1-1 by a guest goal in period 2, periods 2 and 3 played, with a
        /// shootout in period 4: shots taken by home #17 and guest #9 in turn, home first, each
        /// scored or not.
        /// </summary>
        public static GameFile Shootout(params bool[] scored) => Game(new[] {
            GamePeriod("InProgress", @"StartTime=""19:30:00""", 2),
            $@"<GameEvent Type=""Goal"" TeamId=""22"" Period=""2"" Time=""300"" {At}><Goal GameSituation=""EQ"" Scorer=""202"" OpponentGoalie=""101""><Positive P1=""202"" /><Negative P1=""102"" /></Goal></GameEvent>",
            GamePeriod("Ended", @"StartTime=""19:30:00"" EndTime=""19:55:00""", 2),
            GamePeriod("Ended", @"StartTime=""20:00:00"" EndTime=""20:25:00""", 3),
            GamePeriod("InProgress", @"StartTime=""20:30:00""", 4, "GWS") }
            .Concat(scored.Select((s, i) => i % 2 == 0 ? GWSShot(i + 1, 11, 102, 201, s) : GWSShot(i + 1, 22, 202, 101, s)))
            .ToArray());

        /// <summary>
        /// Scored is written only when true; a miss omits the attribute. Shootout(true, false)
        /// gives sort 1 as a home shot that scored and sort 2 as a guest shot that missed.
        /// </summary>
        private static string GWSShot(int sort, int team, int shooter, int goalie, bool scored) =>
            $@"<GameEvent Type=""GWS"" {At}><GWS Sort=""{sort}"" TeamId=""{team}"" ShooterId=""{shooter}"" GKId=""{goalie}""{(scored ? @" Scored=""1""" : "")} /></GameEvent>";

        /// <summary>
        /// Both teams and period 1, which has not started yet.
        /// </summary>
        public static GameFile Unstarted() => new GameFile(File(null, Numbered(
            Roster(11, 101, 102),
            Roster(22, 201, 202),
            GamePeriod("NotStarted", ""))));

        /// <summary>
        /// home sets both the ClientType (2 or 3) and the flag passed to ShotFile. The guest file
        /// holds only the side period.
        /// </summary>
        public static ShotFile Shots(bool home) => new ShotFile(File(home ? 2 : 3, Numbered(home
            ? new[] { SidePeriod, @"<GameEvent Type=""Action"" TeamId=""11"" Period=""1"" Time=""100""><Action Code=""SSG"" PlayerJersey=""17"" OpponentJersey=""30"" CreatedAt=""100"" Time=""100""><Position X=""10"" Y=""20"" /></Action></GameEvent>" }
            : new[] { SidePeriod })), home);

        /// <summary>
        /// The home file has #17 going in at time 0 and out at 45. home also sets the ClientType (5
        /// or 6).
        /// </summary>
        public static ToIFile ToI(bool home) => new ToIFile(File(home ? 5 : 6, Numbered(home
            ? new[] { SidePeriod,
                $@"<GameEvent Type=""Shift"" TeamId=""11"" Period=""1"" Time=""0"" {At}><Clock IsRunning=""1"" /><In><Player Jersey=""17"" /></In></GameEvent>",
                $@"<GameEvent Type=""Shift"" TeamId=""11"" Period=""1"" Time=""45"" {At}><Clock IsRunning=""1"" /><Out><Player Jersey=""17"" /></Out></GameEvent>" }
            : new[] { SidePeriod })), home);

        /// <summary>
        /// One neutral-zone face-off won by home #17 against guest #9; lostBy null leaves the loser out.
        /// </summary>
        public static FaceOffFile FaceOff(int? lostBy = 9) => new FaceOffFile(File(4, Numbered(SidePeriod,
            $@"<GameEvent Type=""FaceOff"" TeamId=""11"" Period=""1"" Time=""0"" {At}><FaceOff Zone=""NZ"" WonByJerseyNo=""17""{(lostBy.HasValue ? $" LostByJerseyNo=\"{lostBy}\"" : "")} /></GameEvent>")));

        /// <summary>
        /// Copies the stream's whole buffer into a fresh stream, so the position of ms doesn't
        /// matter and ms itself is not read.
        /// </summary>
        public static XDocument Xml(MemoryStream ms) => XDocument.Load(new MemoryStream(ms.ToArray()));

        /// <summary>
        /// The text of a PDF's content streams, inflated where they are deflated; throws unless the
        /// bytes are a PDF file from header to end-of-file marker.
        /// </summary>
        public static string PdfText(byte[] pdf)
        {
            // Latin-1 maps each byte to exactly one char, so string indexes equal byte offsets
            // into pdf. The copy below relies on this.
            string raw = Encoding.Latin1.GetString(pdf);
            // TrimEnd lets whitespace or a newline follow the end-of-file marker.
            if (!raw.StartsWith("%PDF-") || !raw.TrimEnd().EndsWith("%%EOF"))
            {
                throw new InvalidDataException("Not a PDF file.");
            }
            StringBuilder text = new StringBuilder();
            // Only stream dictionaries written exactly in this form are found: a Length,
            // optionally a FlateDecode filter, then a newline and the stream keyword. Any other
            // layout is skipped without notice.
            foreach (Match m in Regex.Matches(raw, @"<< /Length (\d+)( /Filter /FlateDecode)? >>\nstream\n"))
            {
                int start = m.Index + m.Length;
                // Length is taken as the byte count of the stream data; a value reaching past the
                // file's end makes the copy throw.
                byte[] data = new byte[int.Parse(m.Groups[1].Value)];
                System.Array.Copy(pdf, start, data, 0, data.Length);
                // A match on group 2 means the data is zlib-compressed, as FlateDecode data is.
                if (m.Groups[2].Success)
                {
                    MemoryStream inflated = new MemoryStream();
                    // ZLibStream expects the zlib header and checksum around the deflate data, not
                    // raw deflate.
                    using (ZLibStream z = new ZLibStream(new MemoryStream(data), CompressionMode.Decompress))
                    {
                        z.CopyTo(inflated);
                    }
                    data = inflated.ToArray();
                }
                // Streams are appended without a separator, so the text of adjacent streams runs
                // together.
                text.Append(Encoding.Latin1.GetString(data));
            }
            return text.ToString();
        }
    }
}
