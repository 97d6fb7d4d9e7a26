/*
 * Team model of one game: its roster, its opponent link, and the actions recorded for and against
 * it. TeamExtensions.Parse reads the team attributes and builds a Player for each Player element
 * under Players. Display events come only from ActionsFor, while ApplyStatistics runs every for
 * and against action through ActionBase.CalculateStatistics into the same team statistic. The GWS
 * lists are filtered from ActionsFor again on each read.
 */
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Base.Enums;
using GameEnums = RENTELIO.Base.Enums.GameEnums;
using RENTELIO.Statistics.SingleGame.Common.Domain;
using RENTELIO.Statistics.SingleGame.ShotsLight.Domain.Actions;
using RENTELIO.Statistics.SingleGame.ShotsLight.Domain.Helpers.Team;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.ShotsLight.Display;

namespace RENTELIO.Statistics.SingleGame.ShotsLight.Domain
{
    public static class TeamExtensions
    {
        public static Team Parse(this Team t, System.Xml.Linq.XElement node)
        {
            t.Id = node.ReadAInt("Id");
            t.Name = node.ReadAString("Name");
            t.Shortname = node.ReadAString("Shortname");
            t.ClubId = node.ReadAIntNull("ClubId");

            // A Players child element is required: without one, Element returns null and the
            // chained Elements call throws.
            node.Element("Players")
                .Elements("Player")
                .Select(x => new Player(t).Parse(x))
                .ToList()
                .ForEach(x => t.Players.Add(x));
            return t;
        }

    }

    public class Team : TeamBase
    {
        internal Game Game { get; private set; }

        #region Performed in Roster

        public HashSet<Player> Players { get; private set; }

        #endregion

        #region Performed in GameEvent Sets

        public ShotsLight.Domain.Team Opponent { get; set; }

        /// <summary>
        /// Both sets use ActionBase equality, that is EventId, so adding a second action with an
        /// existing id leaves the first one in place.
        /// </summary>
        internal HashSet<ActionBase> ActionsFor { get; private set; }
        internal HashSet<ActionBase> ActionsAgainst { get; private set; }

        internal List<ActionBase> GWSFor
        {
            get
            {
                // Gives the same result as filtering on IsGWS.
                return ActionsFor.Where(x => x.IsScoredGWS || x.IsMissedGWS).ToList();
            }
        }
        internal List<ActionBase> GWSScoredFor
        {
            get
            {
                return ActionsFor.Where(x => x.IsScoredGWS).ToList();
            }
        }
        internal List<ActionBase> GWSMissedFor
        {
            get
            {
                return ActionsFor.Where(x => x.IsMissedGWS).ToList();
            }
        }

        internal ActionBase GetActionById(int eventid)
        {
            // Searches only ActionsFor and returns null when the id is absent. Because the set's
            // equality is by EventId, it cannot hold two actions with the same id.
            var found = ActionsFor.SingleOrDefault(x => x.EventId == eventid);
            if (found != null) return found;
            return null;
        }

        #endregion

        #region Performed in Helpers

        public Helper Helper { get; private set; }

        public Team(Game game, GameEnums.HomeGuest teamtype) : base(teamtype)
        {
            Game = game;

            Players = new HashSet<Player>();
            ActionsFor = new HashSet<ActionBase>();
            ActionsAgainst = new HashSet<ActionBase>();

            Helper = new Helper(this);
        }

        #endregion

        #region Performed in Game DisplayList
        internal void CreateDisplayEvents(DisplayEventList list)
        {
            // Against-actions are not added to the display list.
            foreach (var ac in ActionsFor)
            {
                list.Add(new DisplayEventAction(ac));
            }
        }
        #endregion

        #region Performed on Statistic Calculation

        internal void ApplyStatistics(Statistics.Team teamstat)
        {
            // Both loops feed the same teamstat. ActionBDCKAAgainst and ActionBodyCheckAgainst add
            // nothing, so for those pairs only the for-side changes counts.
            foreach (var ac in ActionsFor)
            {
                ac.CalculateStatistics(teamstat);
            }
            foreach (var ac in ActionsAgainst)
            {
                ac.CalculateStatistics(teamstat);
            }
        }

        #endregion
    }
}
