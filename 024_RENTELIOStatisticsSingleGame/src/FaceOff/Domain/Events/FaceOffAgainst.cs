/*
 * Loser's side of a face-off, linked to the winning FaceOffFor through Opposite. Only period-level
 * counters change. The team's period row gains one lost face-off in the event's zone, and so does
 * a player's period row whose jersey matches. The whole-game team and player hooks do nothing.
 */
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.FaceOff.Statistics;

namespace RENTELIO.Statistics.SingleGame.FaceOff.Domain.Events
{
    public class FaceOffAgainst : FaceOff
    {
        public int? PlayerJersey { get; internal set; }

        public Player PlayerOrNull
        {
            // SingleOrDefault gives null when no player has the jersey, and throws if two players
            // share it.
            get { return this.Team.Players.SingleOrDefault(x =>x.Jerseynumber == PlayerJersey);}
        }

        public FaceOffFor Opposite { get; internal set; }

        public FaceOffAgainst(Team team, XElement e) : base(team, e)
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
            // Every player is passed in, so this keeps only the loser's own row.
            if (stat.Player.Jerseynumber != this.PlayerJersey)
                return;

            // A zone other than Left, Neutral or Right matches no branch and counts nothing.
            if (this.Zone.Enum == Base.Enums.GameEnums.Zone.Left)
                stat.IncLeftFOLost();

            if (this.Zone.Enum == Base.Enums.GameEnums.Zone.Neutral)
                stat.IncNeutralFOLost();

            if (this.Zone.Enum == Base.Enums.GameEnums.Zone.Right)
                stat.IncRightFOLost();
        }


        protected override void ApplyTeamStat(Statistics.Team stat)
        {

        }

        protected override void ApplyTeamPeriodStatistics(TeamPeriod stat)
        {
            // Adds one lost face-off to the team's period row for each Against record, whatever
            // the player.
            if (this.Zone.Enum == Base.Enums.GameEnums.Zone.Left)
                stat.IncLeftFOLost();

            if (this.Zone.Enum == Base.Enums.GameEnums.Zone.Neutral)
                stat.IncNeutralFOLost();

            if (this.Zone.Enum == Base.Enums.GameEnums.Zone.Right)
                stat.IncRightFOLost();
        }
    }
}
