/*
 * Applies goalkeeper shots-on-goal-against figures from the event to the teams. For each GK child
 * element it finds the player and the period, removes the matching goalkeeper entry for that
 * period, and adds a new entry only when SoGA is present, so a GK element without SoGA just
 * removes the entry.
 */
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Game.Domain;

namespace RENTELIO.Statistics.SingleGame.Game.GameFileParser.Events
{
    internal class GKStatEventParser : EventParserBase
    {
        public GKStatEventParser(XElement element)
            : base(GameFileEvent.GKStat, element)
        {
        }

        public override void Run(Domain.Game game)
        {
            foreach (XElement xgk in this.Element.Elements(XName.Get("GK")))
            {
                int pi = xgk.ReadAInt("PlayerId");
                int pr = xgk.ReadAInt("Period");
                int? sa = xgk.ReadAIntNull("SoGA");
                Player p = game.Helper.GetPlayerInGameById(pi);
                Period pe = game.Helper.Period.GetPeriodOrNull(pr);

                // A player or period that cannot be resolved makes the element be skipped silently
                // instead of failing the event.
                if (p != null
                    && pe != null)
                {
                    // This matches the player's own entry for the period, or one held by a player
                    // not playing in the game; SingleOrDefault throws if two entries of the team
                    // match.
                    GoalkeeperInfo gfe = p.Team.GoalkeeperInfo.SingleOrDefault(x => (x.Player.Id == p.Id || !x.Player.IsPlayingInGame) && x.Period.Number == pe.Number);
                    if (gfe != null)
                    {
                        p.Team.GoalkeeperInfo.Remove(gfe);
                    }

                    if (sa != null)
                    {
                        p.Team.GoalkeeperInfo.Add(new GoalkeeperInfo { Player = p, Period = pe, SoGA = sa.Value });
                    }
                }
            }
        }
    }
}
