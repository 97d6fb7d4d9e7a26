using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace Selderex.Tests.Statistics
{
    /// <summary>
    /// Builds tiny game files in the format 024's parsers read: one GameInformation whose Setup
    /// holds the sections every file kind asks for, two teams of a goalkeeper and a skater each,
    /// and the events given, numbered from 1 in the order given.
    /// Home: team 1, goalkeeper 11 (#1), skater 12 (#10). Guest: team 2, goalkeeper 21 (#30),
    /// skater 22 (#20).
    /// </summary>
    public static class GameXml
    {
        public const string Created = "20250920 19:00:00";

        const string Setup = """
            <Setup>
              <Periods Id="1"><Regular Count="3" Length="1200" /></Periods>
              <Roster AllowedPlayers="20" AllowedGoalkeepers="2" />
              <GoalParticipation /><IntermissionStatistics />
              <PenaltyGroup Id="1" Name="Std">
                <Minutes><Minute Id="1" Text="2" PIS="120" TypeId="1" /></Minutes>
                <Types><Type Id="1" Name="Minor" Sort="1" /></Types>
                <Offences><Offence Id="1" Code="1" Offence="TRIP" Description="Tripping"><Type Id="1"><M Id="1" Sort="1" /></Type></Offence></Offences>
              </PenaltyGroup>
              <Colors /><TeamOfficialTypes /><ToI /><OutOfGameTypes />
              <ActionTypes>
                <Type Id="1" Sign="G" Code="G" Name="Goal" Sort="1" />
                <Type Id="2" Sign="S" Code="SSG" Name="Shot" Sort="2" />
              </ActionTypes>
              <ActionTypeGroups><TypeGroup Id="1" Name="Shots" Sort="1"><ActionTypes>
                <Type Id="1" Sign="G" Code="G" Name="Goal" Sort="1" />
                <Type Id="2" Sign="S" Code="SSG" Name="Shot" Sort="2" />
              </ActionTypes></TypeGroup></ActionTypeGroups>
              <CausingSituations /><GoalShotTypes /><GKPositions /><Passes /><Possession Use="1" />
              <Zones>
                <Zone Id="1" Code="L" Name="Left" Sort="1" />
                <Zone Id="2" Code="N" Name="Neutral" Sort="2" />
                <Zone Id="3" Code="R" Name="Right" Sort="3" />
              </Zones>
            </Setup>
            """;

        static string Team(string type, int id, int gk, int gkJersey, int skater, int skaterJersey) => $"""
            <Team Type="{type}" Id="{id}" Name="{type} HC" Shortname="{type.Substring(0, 1)}HC"><Players>
              <Player Id="{gk}" JerseyNumber="{gkJersey}" Lastname="Keeper" Firstname="{type}" Birthdate="2000-01-01" Position="0" Line="0" />
              <Player Id="{skater}" JerseyNumber="{skaterJersey}" Lastname="Skater" Firstname="{type}" Birthdate="2000-01-01" Position="3" Line="1" />
            </Players><Officials /></Team>
            """;

        /// <summary>
        /// A whole file. Each event is "Type|attributes|inner xml"; Id and CreatedAt are added.
        /// </summary>
        public static string File(int clientType, params string[] events)
        {
            var xml = new StringBuilder();
            xml.Append($"""
                <GameData CreatedAt="{Created}" ClientType="{clientType}">
                <GameInformation Id="9001" GameNumber="5101" GameDate="2025-09-20" GameTime="19:00:00">
                <Season Id="25" Name="2025/26" /><Venue Id="31" Name="Arena" Number="1" />
                <Tournament Id="41" Name="Div 1" District="North" />
                <Group Id="51" Name="Div 1 A" Number="1" DisplayName="Div 1 A" />
                {Setup}
                <Teams>{Team("Home", 1, 11, 1, 12, 10)}{Team("Guest", 2, 21, 30, 22, 20)}</Teams>
                <Referees />
                </GameInformation>
                """);
            for (int i = 0; i < events.Length; i++)
                xml.Append(EventXml(i + 1, events[i]));
            return xml.Append("</GameData>").ToString();
        }

        static string EventXml(int id, string spec)
        {
            var part = spec.Split('|');
            return $"""<GameEvent Id="{id}" Type="{part[0]}" CreatedAt="{Created}" {part[1]}>{part.ElementAtOrDefault(2)}</GameEvent>""";
        }

        /// <summary>One event as a client adds it to a loaded file (AddEvent).</summary>
        public static XElement Event(int id, string spec) => XElement.Parse(EventXml(id, spec));

        public static XDocument Doc(int clientType, params string[] events) => XDocument.Parse(File(clientType, events));

        public static byte[] Bytes(int clientType, params string[] events) => Encoding.UTF8.GetBytes(File(clientType, events));

        /// <summary>A period event for the Shots, FaceOff and ToI files: home plays left.</summary>
        public const string SidePeriod1 = """Period||<Period Number="1" PeriodType="Regular" Home="Left" Guest="Right" Origin="Source" />""";
    }
}
