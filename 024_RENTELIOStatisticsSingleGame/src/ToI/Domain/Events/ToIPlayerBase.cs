using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.ToI.Statistics;

namespace RENTELIO.Statistics.SingleGame.ToI.Domain.Events
{
    public class ToIPlayerBase
    {
        /// <summary>
        /// Parent team
        /// </summary>
        public Team Team { get; internal set; }

        /// <summary>
        /// Player jersey number
        /// </summary>
        public int PlayerJersey { get; internal set; }

        /// <summary>
        /// Get the player or NULL if not existing
        /// </summary>
        public Player PlayerOrNull { get { return this.Team.Players.SingleOrDefault(x => x.Jerseynumber == this.PlayerJersey); } }

        /// <summary>
        /// Jersey is a required attribute; the Player is looked up by jersey on each read and is
        /// null when the team has no such jersey.
        /// </summary>
        public ToIPlayerBase(Team t, XElement e)
        {
            this.Team = t;
            this.PlayerJersey = e.ReadAInt("Jersey");
        }
    }
}
