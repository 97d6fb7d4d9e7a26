/*
 * Groups one team's query helpers for events, penalties, goalkeepers and players under one object,
 * so callers reach all of them through a single Helper built for that team.
 */
namespace RENTELIO.Statistics.SingleGame.Game.Domain.Helpers.Team
{
    public class Helper : Base
    {
        public Event Event { get; private set; }

        public PenaltyHelper Penalty { get; private set; }

        public Goalkeeper Goalkeeper { get; private set; }

        public PlayerHelper Player { get; private set; }

        /// <summary>
        /// Internal, so only code inside this assembly can create a Helper.
        /// </summary>
        internal Helper(Domain.Team team) : base(team)
        {
            // Every helper gets the same team as this helper.
            Event = new Event(team);
            Penalty = new PenaltyHelper(team);
            Goalkeeper = new Goalkeeper(team);
            Player = new PlayerHelper(team);
        }
    }
}
