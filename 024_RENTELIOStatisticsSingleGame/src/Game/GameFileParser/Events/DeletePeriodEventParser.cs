/*
 * Removes one period from a game, chosen by the Number of a Period child element. A number that
 * matches no period is ignored. Otherwise the removal is refused while any goal, penalty, penalty
 * shot or team timeout of either team refers to that period. Once allowed, the period is dropped
 * from the game and from both teams. A GWS period also resets the shootout state. Penalty end
 * times are then recomputed and the game time is cleared.
 */
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Game.Domain;
using RENTELIO.Statistics.SingleGame.Game.Domain.Setup;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Statistics.SingleGame.Game.GameFileParser.Events
{
    class DeletePeriodEventParser : EventParserBase
    {
        public DeletePeriodEventParser(XElement element) : base(GameFileEvent.Period, element)
        {
        }

        public override void Run(Domain.Game game)
        {
            var elPeriod = Element.Element("Period");
            var periodnumber = elPeriod.ReadAInt("Number");

            var period = game.Periods.SingleOrDefault(x => x.Number == periodnumber);
            if(period == null) return;
            // All four checks run before any change, so a refused removal leaves the game
            // untouched.
            if(game.HomeTeam.GoalFor.Any(x => x.PeriodNumber == period.Number) ||
               game.GuestTeam.GoalFor.Any(x => x.PeriodNumber == period.Number)) throw new ValidationException("Goals Exists in Period - Cant remove");
            if(game.HomeTeam.Penalties.Any(x => x.PeriodNumber == period.Number) ||
               game.GuestTeam.Penalties.Any(x => x.PeriodNumber == period.Number)) throw new ValidationException("Penalties Exists in Period - Cant remove");
            if(game.HomeTeam.PenaltyShotFor.Any(x => x.PeriodNumber == period.Number) ||
               game.GuestTeam.PenaltyShotFor.Any(x => x.PeriodNumber == period.Number)) throw new ValidationException("PenaltyShot Exists in Period - Cant remove");
            if((game.HomeTeam.Timeout != null && game.HomeTeam.Timeout.PeriodNumber == period.Number) ||
               (game.GuestTeam.Timeout != null && game.GuestTeam.Timeout.PeriodNumber == period.Number)) throw new ValidationException("Timeout Exists in Period - Cant remove");

            game.Periods.Remove(period);
            game.HomeTeam.DeletePeriod(period.Number);
            game.GuestTeam.DeletePeriod(period.Number);

            if(period.Type == GameEnums.PeriodType.GWS)
            {
                game.GWS = null;
                game.CreateOrDeleteGWSShot();
            }
            // This runs for both teams after the period list has changed, and only on the allowed
            // path.
            game.HomeTeam.Helper.Penalty.updatePenaltyEndtime();
            game.GuestTeam.Helper.Penalty.updatePenaltyEndtime();

            game.GameTime = null;
        }
    }
}
