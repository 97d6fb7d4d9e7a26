using System.Collections.Generic;

namespace RENTELIO.Statistics.SingleGame.Game.Domain.Setup.Penalty
{
    /// <summary>
    /// PenaltyGroup/Offences/Offence: an offence with the penalty types it can be given as.
    /// </summary>
    public class Offence
    {
        public int Id { get; internal set; }
        public int Code { get; internal set; }
        public string OffenceName { get; internal set; }
        public string Description { get; internal set; }
        /// <summary>
        /// The penalty may name the player who caused it.
        /// </summary>
        public bool HasCausedBy { get; internal set; }
        public List<Type> Types { get; private set; }
        /// <summary>
        /// Ids of the accumulated-offence categories the offence counts in.
        /// </summary>
        public List<int> OffenceCategories { get; private set; }

        public Offence()
        {
            Types = new List<Type>();
            OffenceCategories = new List<int>();
        }
    }
}
