/*
 * Base for an event drawn at a position for one team, holding the id, team, period, position and
 * action type fixed at construction and taking the game from the team; subclasses fill DrawingText
 * and PassPosition and supply a jersey text.
 */
using static RENTELIO.Base.Enums.GameEnums;
using RENTELIO.Statistics.SingleGame.Shots.Domain;
using RENTELIO.Statistics.SingleGame.Shots.Domain.Actions;
namespace RENTELIO.Statistics.SingleGame.Shots.Display
{
    public abstract class DrawEvent
    {
        internal Domain.Game Game { get; private set; }
        public ActionType ActionType { get; private set; }

        public int EventId { get; private set; }
        public int PeriodNumber { get; private set; }
        public Team Team { get; private set; }
        public string DrawingText { get; internal set; }
        public Position PassPosition { get; internal set; }
        public Position Position { get; private set; }

        /// <summary>
        /// Null only when Team is null; the constructor reads team.Game, so it needs a non-null
        /// team.
        /// </summary>
        public bool? TeamIsHome
        {
            get
            {
                if (Team != null)
                    return Team.IsHome;
                return null;
            }
        }

        /// <summary>
        /// The empty default leaves only the sign in the drawing text; DrawEventAction overrides
        /// it.
        /// </summary>
        public virtual string JerseyDisplay
        {
            get { return string.Empty;}
        }

        public DrawEvent(int eventid, Team team, int perno, Position pos, ActionType at)
        {
            this.EventId = eventid;
            this.Team = team;
            this.Game = team.Game;
            this.PeriodNumber = perno;
            this.Position = pos;
            this.ActionType = at;
        }


    }
}
