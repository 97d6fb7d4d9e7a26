using System.Collections.Generic;

namespace RENTELIO.Statistics.SingleGame.Game.Domain.Setup
{
    /// <summary>
    /// Setup/PenaltyOffenceCategories: how many penalties of a category a player may collect
    /// before a game misconduct; DefaultAllowed holds for penalties outside every category.
    /// </summary>
    public class AccumulatedOffenceSetup
    {
        public int DefaultAllowed { get; internal set; }
        public List<AccumulatedOffenceCategory> Categories { get; internal set; }
    }

    public class AccumulatedOffenceCategory
    {
        public int Id { get; internal set; }
        public string Name { get; internal set; }
        public int AllowedCount { get; internal set; }
    }
}
