/*
 * Updates one team's player list from Delete and Edit children; TeamId must be present, since its
 * Value is read without a check.
 */
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.ToI.Domain;

namespace RENTELIO.Statistics.SingleGame.ToI.Parser.Players
{
    internal class PlayersParser : EventParserBase
    {
        public PlayersParser(System.Xml.Linq.XElement element)
            : base(element)
        {
        }

        public override void Run(Domain.Game game)
        {
            Domain.Team team = game.Helper.GetTeamById(this.TeamId.Value);
            foreach (System.Xml.Linq.XElement e in Element.Elements("Delete"))
            {
                int v = e.ReadAInt("JerseyNumber");
                team.Players.RemoveWhere((x => x.Jerseynumber == v));
            }

            // Edits run after deletes and replace any player with the same Id. An Edit therefore
            // adds a player not yet known, and a jersey both deleted and edited in one event ends
            // up present.
            foreach (System.Xml.Linq.XElement e in Element.Elements("Edit"))
            {
                Domain.Player vplayer = new Domain.Player(team);
                vplayer.Parse(e);
                team.Players.RemoveWhere((x => x.Id == vplayer.Id));
                team.Players.Add(vplayer);
            }
        }
    }
}
