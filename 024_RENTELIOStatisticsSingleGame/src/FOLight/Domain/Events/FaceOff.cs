/*
 * Models a face-off as two linked team events: FaceOffFor records the winning side and
 * FaceOffAgainst the losing side, each pointing at the other through Opposite. Each side adds one
 * won or lost count for its zone to its team's period statistics and to the period statistics of
 * the player whose jersey it holds. Team and player totals are left unchanged.
 */
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Statistics.SingleGame.FOLight.Statistics;
using RENTELIO.Types.Infrastructure.Messages;
using FaceOffLightStatistics = RENTELIO.Statistics.SingleGame.FOLight.Statistics;

namespace RENTELIO.Statistics.SingleGame.FOLight.Domain.Events
{
    public abstract class FaceOff : EventBaseTeam
    {
        /// <summary>
        /// Must be set before statistics are calculated, since the Apply methods read Zone.Enum.
        /// </summary>
        public Setup.Zone Zone { get; internal set; }

        public FaceOff(Team team, XElement e) : base(team, e)
        {
        }
    }

    public class FaceOffFor : FaceOff
    {
        public int? PlayerJersey { get; internal set; }

        /// <summary>
        /// Null when no team player wears the jersey; two players with the same jersey make
        /// SingleOrDefault throw.
        /// </summary>
        public Player PlayerOrNull => this.Team.Players.SingleOrDefault(x => x.Jerseynumber == PlayerJersey);

        /// <summary>
        /// The losing side of the same face-off; the display row takes the lost-by jersey from it.
        /// </summary>
        public FaceOffAgainst Opposite { get; internal set; }

        public FaceOffFor(Team team, XElement e) : base(team, e)
        {
        }

        internal override bool PlayerHasEvent(int playerjersey)
        {
            return PlayerJersey == playerjersey;
        }

        protected override void ApplyPlayerStatistics(Statistics.Player statistic)
        {
            //No player stat
        }

        protected override void ApplyPlayerPeriodStatistics(PlayerPeriod statistic)
        {
            // Every player's period entry is offered here, so only the winner's jersey passes this
            // filter.
            if (statistic.Player.Jerseynumber != this.PlayerJersey) return;

            // The zones are checked separately, so a zone other than Left, Neutral or Right
            // increments nothing.
            if (Zone.Enum == GameEnums.Zone.Left)
            {
                statistic.IncLeftFOWon();
            }

            if (Zone.Enum == GameEnums.Zone.Neutral)
            {
                statistic.IncNeutralFOWon();
            }

            if (Zone.Enum == GameEnums.Zone.Right)
            {
                statistic.IncRightFOWon();
            }

        }

        protected override void ApplyTeamStat(Statistics.Team statistic)
        {
            //No team stat
        }

        /// <summary>
        /// Counts for the team in every case, even when no player jersey is recorded.
        /// </summary>
        protected override void ApplyTeamPeriodStatistics(TeamPeriod statistic)
        {
            if (Zone.Enum == GameEnums.Zone.Left)
            {
                statistic.IncLeftFOWon();
            }

            if (Zone.Enum == GameEnums.Zone.Neutral)
            {
                statistic.IncNeutralFOWon();
            }

            if (Zone.Enum == GameEnums.Zone.Right)
            {
                statistic.IncRightFOWon();
            }
        }
    }

    public class FaceOffAgainst : FaceOff
    {
        public int? PlayerJersey { get; internal set; }

        public Player PlayerOrNull => this.Team.Players.SingleOrDefault(x => x.Jerseynumber == PlayerJersey);

        /// <summary>
        /// The winning side, whose display row lists this side's jersey as the loser.
        /// </summary>
        public FaceOffFor Opposite { get; internal set; }

        public FaceOffAgainst(Team team, XElement e) : base(team, e)
        {
        }

        internal override bool PlayerHasEvent(int playerjersey)
        {
            return PlayerJersey == playerjersey;
        }

        protected override void ApplyPlayerStatistics(Statistics.Player statistic)
        {
            //No player stat
        }

        protected override void ApplyPlayerPeriodStatistics(PlayerPeriod statistic)
        {
            // Only the loser's jersey is counted; other players' entries are skipped.
            if (statistic.Player.Jerseynumber != this.PlayerJersey) return;

            if (Zone.Enum == GameEnums.Zone.Left)
            {
                statistic.IncLeftFOLost();
            }

            if (Zone.Enum == GameEnums.Zone.Neutral)
            {
                statistic.IncNeutralFOLost();
            }

            if (Zone.Enum == GameEnums.Zone.Right)
            {
                statistic.IncRightFOLost();
            }

        }

        protected override void ApplyTeamStat(Statistics.Team statistic)
        {
            //No team stat
        }

        /// <summary>
        /// Mirrors the winning side's team update but increments the lost counts instead.
        /// </summary>
        protected override void ApplyTeamPeriodStatistics(TeamPeriod statistic)
        {
            if (Zone.Enum == GameEnums.Zone.Left)
            {
                statistic.IncLeftFOLost();
            }

            if (Zone.Enum == GameEnums.Zone.Neutral)
            {
                statistic.IncNeutralFOLost();
            }

            if (Zone.Enum == GameEnums.Zone.Right)
            {
                statistic.IncRightFOLost();
            }
        }
    }
}
