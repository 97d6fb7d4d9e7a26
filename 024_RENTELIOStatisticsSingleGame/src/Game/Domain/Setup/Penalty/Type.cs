using System.Collections.Generic;

namespace RENTELIO.Statistics.SingleGame.Game.Domain.Setup.Penalty
{
    /// <summary>
    /// Offence/Type: one way to give the offence, as its list of penalty minutes (for example
    /// 2 + 10).
    /// </summary>
    public class Type
    {
        public int Id { get; internal set; }
        /// <summary>
        /// A team penalty, given to no player.
        /// </summary>
        public bool IsTeam { get; internal set; }
        public string Description { get; internal set; }
        public List<Minutes> Minutes { get; private set; }

        public Type()
        {
            Minutes = new List<Minutes>();
        }
    }
}
