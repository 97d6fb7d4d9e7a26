/*
 * Winner's side of a face-off, linked to the losing FaceOffAgainst through Opposite. The display
 * list is built from this side. The team's period row and the winner's player period row each gain
 * one won face-off in the event's zone. The whole-game hooks leave the totals unchanged.
 */
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.FaceOff.Statistics;

namespace RENTELIO.Statistics.SingleGame.FaceOff.Domain.Events
{
    public class FaceOffFor : FaceOff
    {
        public int? PlayerJersey { get; internal set; }

        public Player PlayerOrNull
        {
            // Returns null when no player has the jersey, and throws when the jersey appears more
            // than once.
            get { return this.Team.Players.SingleOrDefault(x => x.Jerseynumber == PlayerJersey); }
        }

        public FaceOffAgainst Opposite { get; internal set; }

        public FaceOffFor(Team team, XElement e) : base(team, e)
        {
        }

        internal override bool PlayerHasEvent(int playerjersey)
        {
            return this.PlayerJersey == playerjersey;
        }

        protected override void ApplyPlayerStatistics(Statistics.Player stat)
        {
                
        }

        protected override void ApplyPlayerPeriodStatistics(PlayerPeriod stat)
        {
            // Skips every player row except the winner's, because CalculateStatistics passes the
            // team's full roster.
            if (stat.Player.Jerseynumber != this.PlayerJersey)
                return;

            // The zone checks are separate if statements, so an event counts in at most one zone
            // and in none for any other zone value.
            if (this.Zone.Enum == Base.Enums.GameEnums.Zone.Left)
                stat.IncLeftFOWon();

            if (this.Zone.Enum == Base.Enums.GameEnums.Zone.Neutral)
                stat.IncNeutralFOWon();

            if (this.Zone.Enum == Base.Enums.GameEnums.Zone.Right)
                stat.IncRightFOWon();

        }


        protected override void ApplyTeamStat(Statistics.Team stat)
        {

        }

        protected override void ApplyTeamPeriodStatistics(TeamPeriod stat)
        {
            // Counts a won face-off for the team in this period even when no winning jersey was
            // recorded.
            if (this.Zone.Enum == Base.Enums.GameEnums.Zone.Left)
                stat.IncLeftFOWon();

            if (this.Zone.Enum == Base.Enums.GameEnums.Zone.Neutral)
                stat.IncNeutralFOWon();

            if (this.Zone.Enum == Base.Enums.GameEnums.Zone.Right)
                stat.IncRightFOWon();
        }
    }
}
