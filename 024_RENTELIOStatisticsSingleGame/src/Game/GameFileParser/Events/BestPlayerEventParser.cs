/*
 * Sets or clears the game's best-player pick from a required BP element. The pick is reset first
 * and rebuilt only when its Type is 1, by matching the optional home and guest player ids against
 * each team's roster.
 */
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Statistics.SingleGame.Game.GameFileParser.Events
{
    class BestPlayerEventParser : EventParserBase
    {
        public BestPlayerEventParser(XElement element) : base(GameFileEvent.BestPlayer, element)
        {
        }

        public override void Run(Domain.Game game)
        {
            var bpelement = Element.Element("BP");
            if(bpelement == null) throw new ValidationException("BP Element missing - Best Player");
            var type = bpelement.ReadAInt("Type");

            // The reset comes before the type check, so any Type other than 1 leaves the game with
            // no best player.
            game.BestPlayer = null;
            if(type == 1)
            {
                game.BestPlayer = runSingle(game, bpelement);
            }
        }

        Domain.BestPlayerSingle runSingle(Domain.Game game, XElement element)
        {
            var home = element.Element("Home");
            var guest = element.Element("Guest");

            var homeid = home.ReadAIntNull("PlayerId");
            var guestid = guest.ReadAIntNull("PlayerId");

            var hp = homeid.HasValue ? game.HomeTeam.Players.SingleOrDefault(x => x.Id == homeid.Value) : null;
            var gp = guestid.HasValue ? game.GuestTeam.Players.SingleOrDefault(x => x.Id == guestid.Value) : null;

            // An id that is absent or matches no roster player gives null on that side. No pick is
            // created only when both sides are null.
            if(hp == null && gp == null) return null;
            return new Domain.BestPlayerSingle() {HomePlayer = hp, GuestPlayer = gp};
        }
    }
}
