/*
 * Describes one numbered period of a game, including which side each team plays on and, from that,
 * its offensive and defensive zone.
 */
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Statistics.SingleGame.Common.Domain;

namespace RENTELIO.Statistics.SingleGame.FOLight.Domain
{
    public class Period : PeriodBase
    {
        internal Game Game { get; set; }

        public TeamEnums.Side HomeSide { get; internal set; }
        public TeamEnums.Side GuestSide { get; internal set; }
        public TeamEnums.SideOrigin SideOrigin { get; internal set; }

        internal override GameSetupBase GetGameSetup()
        {
            return Game.Setup;
        }

        public Period(Game game, int periodNumber)
        {
            Game = game;
            Number = periodNumber;
        }

        /// <summary>
        /// True when either team has a FaceOffsFor entry with this period number; every parsed
        /// face-off is stored as such an entry on one team.
        /// </summary>
        public bool HasActions
        {
            get { return Game.HomeTeam.FaceOffsFor.Any(x => x.PeriodNumber == Number) || Game.GuestTeam.FaceOffsFor.Any(x => x.PeriodNumber == Number); }
        }

        /// <summary>
        /// A team on the Left side gets the Right zone; any other side value gives the Left zone.
        /// </summary>
        public GameEnums.Zone GetOffensiveZone(GameEnums.HomeGuest teamtype)
        {
            var side = teamtype == GameEnums.HomeGuest.Home ? HomeSide : GuestSide;
            return side == TeamEnums.Side.Left ? GameEnums.Zone.Right : GameEnums.Zone.Left;
        }

        /// <summary>
        /// Opposite of GetOffensiveZone: the Left side gets the Left zone, any other side the Right
        /// zone.
        /// </summary>
        public GameEnums.Zone GetDefensiveZone(GameEnums.HomeGuest teamtype)
        {
            var side = teamtype == GameEnums.HomeGuest.Home ? HomeSide : GuestSide;
            return side == TeamEnums.Side.Left ? GameEnums.Zone.Left : GameEnums.Zone.Right;
        }
    }
}
