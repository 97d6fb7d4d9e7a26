/*
 * Looks up the game's periods by number.
 */
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.FOLight.Domain.Events;
using RENTELIO.Statistics.SingleGame.FOLight.Parser.Events;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Statistics.SingleGame.FOLight.Domain.Helpers.Game
{
    public class Period : Base
    {
        public Period(Domain.Game game) : base(game)
        {
        }

        /// <summary>
        /// Null when the period is absent; duplicate numbers make SingleOrDefault throw.
        /// EventBase.Period relies on this.
        /// </summary>
        public Domain.Period GetPeriodOrNull(int number)
        {
            return this.Game.Periods.SingleOrDefault(x => x.Number == number);
        }

        /// <summary>
        /// Throws when the period is missing, so DisplayEventBase.PeriodName needs the period to be
        /// present.
        /// </summary>
        public Domain.Period GetPeriod(int periodNumber)
        {
            return this.Game.Periods.Single(x => x.Number == periodNumber);
        }
    }
}
