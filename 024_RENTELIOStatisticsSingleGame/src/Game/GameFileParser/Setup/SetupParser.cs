/*
 * Fills the setup part of a Game from a setup XML element, one child element at a time, and writes
 * each result straight into Game.Setup, so the game given to the constructor is changed in place.
 * Periods, time on ice and reports are handled by the domain objects' own Parse methods and the
 * penalty group by PenaltyGroupParser. Roster, goal participation, intermission statistics,
 * colors, team official types, game breaks and offence categories are built here from attributes.
 * Game breaks, offence categories and reports may be missing and then fall back to empty or
 * default values.
 */
namespace RENTELIO.Statistics.SingleGame.Game.GameFileParser.Setup
{
    using System.Collections.Generic;
    using RENTELIO.Base.Enums;
    using RENTELIO.Base.Extensions;
    using RENTELIO.Statistics.SingleGame.Common.Domain.Setup;
    using RENTELIO.Statistics.SingleGame.Common.Domain.Setup.Periods;
    using RENTELIO.Statistics.SingleGame.Game.Domain.Setup;
    using RENTELIO.Statistics.SingleGame.Game.Domain.Setup.Penalty;
    using RENTELIO.Types.Infrastructure.Messages;
    using System.Xml.Linq;

    internal class SetupParser
    {
        RENTELIO.Statistics.SingleGame.Game.Domain.Game Game { get; set; }
        public SetupParser(RENTELIO.Statistics.SingleGame.Game.Domain.Game game)
        {
            Game = game;
        }
        /// <summary>
        /// Throws ValidationException only when the whole Setup element is absent; child elements
        /// are checked, or not, by each step below.
        /// </summary>
        public void Parse(XElement setupelement)
        {
            if (setupelement == null)
            {
                throw new ValidationException("Missing Setup node");
            }

            // Periods parses into the object already on the setup rather than replacing it, so
            // Game.Setup.Periods must exist before Parse is called.
            Game.Setup.Periods.Parse(setupelement.Element("Periods"));

            Game.Setup.Roster = parseRoster(setupelement.Element("Roster"));

            Game.Setup.GoalParticipation = parseGoalParticipation(setupelement.Element("GoalParticipation"));

            Game.Setup.IntermissionStatistics = parseIntermissionStatistics(setupelement.Element("IntermissionStatistics"));

            Game.Setup.PenaltyGroup = new PenaltyGroupParser().Parse(setupelement.Element("PenaltyGroup"));

            // The Colors and TeamOfficialTypes elements must be present, since calling Elements on
            // a null element throws.
            Game.Setup.Colors = parseColor(setupelement.Element("Colors"));

            Game.Setup.TeamOfficialTypes = parseTeamOfficialType(setupelement.Element("TeamOfficialTypes"));

            // Causing situations and goal shot types are not read from the XML; a fresh default
            // instance is set on every Parse.
            Game.Setup.CausingSituations = new CausingSituations();

            Game.Setup.GoalShotTypes = new GoalShotTypes();

            Game.Setup.TimeOnIce = ParseTimeOnIce(setupelement.Element("ToI"));

            Game.Setup.GameBreaks = parseGameBreaks(setupelement.Element("GameBreaks"));

            Game.Setup.PenaltyOffenceCategories = ParsePenaltyOffenceCategories(setupelement.Element("PenaltyOffenceCategories"));

            XElement reportsel = setupelement.Element("ReportSetup");
            // ReportSetup is optional; without it the game gets an empty GameReports instead of
            // null.
            if(reportsel != null) {
                Game.Setup.GameReports = parseReports(reportsel);
            } else {
                Game.Setup.GameReports = new GameReports();
            }
        }

        GameReports parseReports(XElement e) {
            GameReports r = new GameReports();
            return r.Parse(e);
        }


        Roster parseRoster(XElement re)
        {
            // The two counts are read as required ints, while each flag takes a default when
            // ReadABoolNull gives null. AllowEG and AllowRosterPreRegistration default to false
            // and the mandatory and ShowBirthdate flags default to true, so a Roster with only
            // AllowedPlayers="20" and AllowedGoalkeepers="2" requires a captain, an assistant and
            // a starting goalkeeper and shows birthdates.
            Roster r = new Roster
            {
                AllowedPlayers = re.ReadAInt("AllowedPlayers"),
                AllowedGoalkeepers = re.ReadAInt("AllowedGoalkeepers"),
                AllowEG = re.ReadABoolNull("AllowEG") ?? false,
                IsAssistantCptMandatory = re.ReadABoolNull("IsAssistantCptMandatory") ?? true,
                IsCaptainMandatory = re.ReadABoolNull("IsCaptainMandatory") ?? true,
                IsStaringGKMandatory = re.ReadABoolNull("IsStaringGKMandatory") ?? true,
                ShowBirthdate = re.ReadABoolNull("ShowBirthdate") ?? true,
                AllowRosterPreRegistration = re.ReadABoolNull("AllowRosterPreRegistration") ?? false
            };

            return r;
        }

        GoalParticipation parseGoalParticipation(XElement gpe)
        {
            GoalParticipation r = new GoalParticipation
            {
                IsMandatory = gpe.ReadABoolNull("Mandatory") ?? false,
                ScorerAndAssistantDefault = gpe.ReadABoolNull("ScorerAndAssistantDefault") ?? false
            };
            return r;
        }

        IntermissionStatistics parseIntermissionStatistics(XElement gpe)
        {
            // The XML attribute UseShotsByPeriod sets ShotsFOByPeriod; both flags default to
            // false.
            IntermissionStatistics r = new IntermissionStatistics
            {
                IsMandatory = gpe.ReadABoolNull("Mandatory") ?? false,
                ShotsFOByPeriod = gpe.ReadABoolNull("UseShotsByPeriod") ?? false
            };
            return r;
        }

        List<Color> parseColor(XElement ce)
        {   
            var r = new List<Color>();
            // Only direct Color children are read, and the list keeps their document order.
            foreach(XElement e in ce.Elements("Color"))
            {
                r.Add(new Color {
                    Code = e.ReadAString("Code"),
                    Name = e.ReadAString("Name")
                });
            }

            return r;
        }

        List<TeamOfficialType> parseTeamOfficialType(XElement toe)
        {   
            var r = new List<TeamOfficialType>();
            foreach(XElement e in toe.Elements("Type"))
            {
                r.Add(new TeamOfficialType {
                    Id = e.ReadAInt("Id"),
                    Name = e.ReadAString("Name")
                });
            }

            return r;
        }

        List<GameBreak> parseGameBreaks(XElement toe)
        {
            var r = new List<GameBreak>();
            // A missing GameBreaks element gives an empty list rather than an error.
            if(toe == null) { return r; }

            foreach(XElement e in toe.Elements("GameBreak"))
            {
                r.Add(new GameBreak {
                    Id = e.ReadAInt("Id"),
                    Code = e.ReadAString("Code"),
                    Name = e.ReadAString("Name"),
                    Description = e.ReadAStringNull("Description"),
                    SelectTeam = e.ReadABoolNull("SelectTeam") ?? false,
                    Type = (GameEnums.GameBreakType?)e.ReadAIntNull("BreakTypeId")
                });
            }
            return r;
        }   

        TimeOnIce ParseTimeOnIce(XElement element)
        {
            return new TimeOnIce().Parse(element);
        }

        AccumulatedOffenceSetup ParsePenaltyOffenceCategories(XElement toe)
        {
            // DefaultAllowed is 3 both when the element is missing and when its DefaultAllowed
            // attribute is missing. For example, DefaultAllowed="5" with two
            // PenaltyOffenceCategory children gives 5 and two categories, while no element gives 3
            // and an empty list.
            var returnvalue = new AccumulatedOffenceSetup {
                Categories = new List<AccumulatedOffenceCategory>(),
                //default of 3 is here for backwards compatibility.
                //For a while the value was not present in the XML
                DefaultAllowed = 3
            };
            if(toe == null) { return returnvalue; }
            returnvalue.DefaultAllowed = toe.ReadAIntNull("DefaultAllowed") ?? 3;

            foreach(XElement e in toe.Elements("PenaltyOffenceCategory"))
            {
                returnvalue.Categories.Add(new AccumulatedOffenceCategory {
                    Id = e.ReadAInt("Id"),
                    Name = e.ReadAString("Name"),
                    AllowedCount = e.ReadAInt("Allowed")
                });
            }
            return returnvalue;
        }
    }
}
