/*
 * Looks up a period by number. GetPeriod throws unless exactly one period matches, while
 * GetPeriodOrNull returns null when none matches but still throws when several match.
 */
using System.Linq;
using RENTELIO.Statistics.SingleGame.ToI.Domain;

namespace RENTELIO.Statistics.SingleGame.ToI.Helpers.Game
{
    public class Period : Base
    {
        internal Period(Domain.Game game) : base(game)
        {
        }

        public Domain.Period GetPeriod(int number)
        {
            return Game.Periods.Single(x => x.Number == number);
        }
        
        internal Domain.Period GetPeriodOrNull(int number)
        {
            return Game.Periods.SingleOrDefault(x => x.Number == number);
        }
    }
}
