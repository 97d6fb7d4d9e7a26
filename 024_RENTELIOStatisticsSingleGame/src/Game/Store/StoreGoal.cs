/*
 * Flattens a scored goal into ids and flags. The side comes from whether the scoring team is home;
 * the record also keeps the game situation, scorer, optional assists, opposing goalkeeper and
 * empty-net flag.
 */
namespace RENTELIO.Statistics.SingleGame.Game.Store
{
    using RENTELIO.Base.Enums;
    using RENTELIO.Statistics.SingleGame.Game.Domain.Events;

    public class StoreGoal : StoreBase
    {
        public override GameEnums.EventType EventType { get { return GameEnums.EventType.Goal; } }
        public GameEnums.GameSituation GameSituation { get; private set; }
        public int ScorerId { get; private set; }
        public int? Assist1Id { get; private set; }
        public int? Assist2Id { get; private set; }
        public int? OpponentGKId { get; private set; }
        public bool IsEmptyNet { get; private set; }

        public StoreGoal(GoalFor gf)
            : base(gf, gf.Team.IsHome ? GameEnums.HomeGuest.Home : GameEnums.HomeGuest.Guest)
        {
            this.GameSituation = gf.GameSituation;
            this.ScorerId = gf.Scorer.Id;
            // The null-conditional reads leave missing assists and a missing opposing goalkeeper
            // as null instead of throwing.
            this.Assist1Id = gf.Assist1?.Id;
            this.Assist2Id = gf.Assist2?.Id;
            this.OpponentGKId = gf.Opposite.Goalkeeper?.Id;
            // Copied directly from the goal's IsENG.
            this.IsEmptyNet = gf.IsENG;
        }
    }
}
