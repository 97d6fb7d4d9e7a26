/*
 * Holds the descriptive data of one game (number, start time, season, venue, group, tournament and
 * some flags) and reads it from XML. The constructor creates empty child objects, and
 * GameInformation.Parse fills those same instances from the matching child elements. Each child
 * type is filled through the shared id-and-name parsing plus its own attributes. Missing optional
 * attributes fall back to false or an empty string, or stay null, as each line states.
 */
using System;
using System.Xml.Linq;
using RENTELIO.Base.Extensions;

namespace RENTELIO.Statistics.SingleGame.Common.Domain
{
    public class Season : IdNameBase
    { }

    public class Venue : IdNameNumberBase
    {
        public string City { get; internal set; }
        public string CountryCode { get; internal set; }
    }

    public class Group : IdNameNumberBase
    {
        public string DisplayName { get; internal set; }
    }

    public class Tournament : IdNameBase
    {
        public string DistrictName { get; internal set; }

        public string TournamentTypeShortName { get; internal set; }
    }

    public class GameInformation
    {
        public bool IsStorytellerActive { get; set; }
        public bool HasHockeyTvLink { get; set; }
        /// <summary>
        /// Gamenumber issued by the Statistics Service.
        /// </summary>
        public int GameNumber { get; internal set; }

        /// <summary>
        /// Date and time the game starts.
        /// </summary>
        public DateTime GameDateTime { get; internal set; }
        
        /// <summary>
        /// Null when the XML has no RefereePublishTime attribute, since it comes from
        /// ReadADateNull.
        /// </summary>
        public DateTime? RefereePublishTime { get; internal set; }
        /// <summary>
        /// Season
        /// </summary>
        public Season Season { get; internal set; }
        /// <summary>
        /// Venue/Ice
        /// </summary>
        public Venue Venue { get; internal set; }
        /// <summary>
        /// Stage/Group
        /// </summary>
        public Group Group { get; internal set; }
        /// <summary>
        /// Championship
        /// </summary>
        public Tournament Tournament { get; internal set; }

        /// <summary>
        /// The children are created here so that Parse can fill them in place and readers never
        /// meet a null Season, Venue, Group or Tournament.
        /// </summary>
        public GameInformation()
        {
            this.Season = new Season();
            this.Venue = new Venue();
            this.Group = new Group();
            this.Tournament = new Tournament();
        }
    }

    internal static class GameInformationExtensions
    {
        public static Venue Parse(this Venue v, XElement node)
        {
            v.ParseIdName(node);
            v.Number = node.ReadAInt("Number");

            // City and CountryCode become an empty string rather than null when their attributes
            // are absent.
            v.City = node.ReadAStringNull("City") ?? string.Empty;
            v.CountryCode = node.ReadAStringNull("CountryCode") ?? string.Empty;

            return v;
        }
        
        public static Group Parse(this Group g, XElement node)
        {
            g.ParseIdName(node);
            g.Number = node.ReadAInt("Number");

            g.DisplayName = node.ReadAString("DisplayName");

            return g;
        }

        public static Tournament Parse(this Tournament t, XElement node)
        {
            t.ParseIdName(node);
            // The XML attribute is named District, not DistrictName. TournamentTypeShortName below
            // may stay null.
            t.DistrictName = node.ReadAString("District");
            t.TournamentTypeShortName = node.ReadAStringNull("TournamentTypeShortName");

            return t;
        }

        public static GameInformation Parse(this GameInformation gi, XElement node)
        {
            gi.GameNumber = node.ReadAInt("GameNumber");
            // The start is built from two attributes: the value read from GameDate plus the time
            // read from GameTime.
            gi.GameDateTime = node.ReadADate("GameDate") + node.ReadATime("GameTime");
            gi.HasHockeyTvLink = node.ReadABoolNull("HasHockeyTvLink") ?? false;
            gi.IsStorytellerActive = node.ReadABoolNull("IsStorytellerGameActive") ?? false;
            gi.RefereePublishTime = node.ReadADateNull("RefereePublishTime");

            // Season needs only id and name. The other three children use their own Parse
            // overloads, which also read the number, city, display name or district.
            gi.Season.ParseIdName(node.Element("Season"));
            gi.Venue.Parse(node.Element("Venue"));
            gi.Tournament.Parse(node.Element("Tournament"));
            gi.Group.Parse(node.Element("Group"));

            return gi;
        }
    }
}
