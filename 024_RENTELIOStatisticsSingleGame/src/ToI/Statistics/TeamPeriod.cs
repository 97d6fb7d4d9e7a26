/*
 * Pairs a period with the team's per-second on-ice map for it, built once in the constructor by
 * replaying shifts and switches; shifts or switches added later do not show in it.
 */
using System.Collections.Generic;
using RENTELIO.Statistics.SingleGame.ToI.Domain;

namespace RENTELIO.Statistics.SingleGame.ToI.Statistics
{
    public class TeamPeriod : TeamBase
    {
        public Period Period { get; private set; }
        internal Dictionary<int, PoISecond> SecondsPoI { get; private set; }

        public TeamPeriod(RENTELIO.Statistics.SingleGame.ToI.Domain.Period period, RENTELIO.Statistics.SingleGame.ToI.Domain.Team domainteam): base(domainteam)
        {
            this.Period = period;
            this.SecondsPoI = new RENTELIO.Statistics.SingleGame.ToI.Statistics.PoIHelper(Team, period.Number).GetSecondsPoI();
        }
    }
}
