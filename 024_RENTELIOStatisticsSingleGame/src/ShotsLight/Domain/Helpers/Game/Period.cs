/*
 * Looks up the game's periods by number. GetPeriod demands exactly one match and throws otherwise.
 * GetPeriodOrNull yields null when none exists but still throws on duplicates.
 */
using System;
using System.Linq;

namespace RENTELIO.Statistics.SingleGame.ShotsLight.Domain.Helpers.Game
{
    public class Period : Base
    {
        internal Period(Domain.Game game) : base(game)
        {
        }

        internal Domain.Period GetPeriod(int number)
        {
            return Game.Periods.Single(x => x.Number == number);
        }

        internal Domain.Period GetPeriodOrNull(int number)
        {
            return Game.Periods.SingleOrDefault(x => x.Number == number);
        }
    }
}
