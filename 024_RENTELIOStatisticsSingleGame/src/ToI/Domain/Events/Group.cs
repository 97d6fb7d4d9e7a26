/*
 * Reads a team's named group of players from an event's XML. It takes part in no statistics: every
 * statistics hook is empty and no player is reported as having this event.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Types.Infrastructure.Messages;
using RENTELIO.Statistics.SingleGame.ToI.Statistics;

namespace RENTELIO.Statistics.SingleGame.ToI.Domain.Events
{
    public class Group : EventBaseTeam
    {
        public string Name { get; set; }

        public List<GroupPlayer> Players { get; set; }


        public Group(Game g, XElement e) : base(g, e)
        {
            var el = e.Element("Group");
            // A missing Group child fails construction with a ValidationException rather than
            // leaving Name and Players empty.
            if (el == null) { throw new ValidationException("Missing Group Element for Group Event"); }

            this.Name = el.ReadAString("Name");
            // Descendants finds Player elements at any depth below Group, and each is wrapped as a
            // GroupPlayer tied to this event.
            this.Players = el.Descendants("Player").Select(x => new GroupPlayer(this, x)).ToList();
        }

        internal override bool PlayerHasEvent(int playerjersey)
        {
            return false;
        }

        protected override void ApplyPlayerStatistics(Statistics.Player stat)
        {
        }

        protected override void ApplyPlayerPeriodStatistics(PlayerPeriod stat)
        {
        }

        protected override void ApplyTeamStat(Statistics.Team stat)
        {
        }

        protected override void ApplyTeamPeriodStatistics(TeamPeriod stat)
        {
        }
    }
}
