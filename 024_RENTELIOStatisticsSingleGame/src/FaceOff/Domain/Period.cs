/*
 * Describes one period of a face-off game and which side of the rink each team plays on; the
 * offensive and defensive zones are derived from those sides. Parse fills the type, sides and side
 * origin from XML attributes.
 */
using System.Xml.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Common.Domain;

namespace RENTELIO.Statistics.SingleGame.FaceOff.Domain
{
    public class Period : PeriodBase
    {
        #region base-class

        internal override GameSetupBase GetGameSetup()
        {
            return Game.Setup;
        }

        #endregion

        internal Game Game { get; set; }

        public TeamEnums.Side HomeSide { get; internal set; }

        public TeamEnums.Side GuestSide { get; internal set; }
        public TeamEnums.SideOrigin SideOrigin { get; internal set; }

        /// <summary>
        /// Maps the team's side to the zone of the same name, and any side other than Right gives
        /// Left. Example: HomeSide Left yields Zone.Left for Home.
        /// </summary>
        public GameEnums.Zone GetOffensiveZone(GameEnums.HomeGuest teamtype)
        {
            var side = teamtype == GameEnums.HomeGuest.Home ? HomeSide : GuestSide;
            return side == TeamEnums.Side.Right ? GameEnums.Zone.Right : GameEnums.Zone.Left;

        }

        /// <summary>
        /// Mirrors GetOffensiveZone. Example: HomeSide Right gives Zone.Left for Home, and any
        /// other side gives Zone.Right.
        /// </summary>
        public GameEnums.Zone GetDefensiveZone(GameEnums.HomeGuest teamtype)
        {
            var side = teamtype == GameEnums.HomeGuest.Home ? HomeSide : GuestSide;
            return side == TeamEnums.Side.Right ? GameEnums.Zone.Left : GameEnums.Zone.Right;
        }

        public Period(Game game, int number)
        {
            Game = game;
            Number = number;
        }

        #region Overrides of GameTime

        public string DisplayName => FullName;

        public bool HasActions => false;

        #endregion
    }

    public class PeriodList : System.Collections.Generic.HashSet<Period> { }



    public static class PeriodExtension
    {
        /// <summary>
        /// Reads attributes of node only. Number is not read here; it keeps the value passed to the
        /// constructor.
        /// </summary>
        public static Period Parse(this Period period, XElement node)
        {
            period.Type = node.ReadAEnum<GameEnums.PeriodType>("PeriodType");

            period.HomeSide = node.ReadAEnum<TeamEnums.Side>("Home");
            period.GuestSide = node.ReadAEnum<TeamEnums.Side>("Guest");
            period.SideOrigin = node.ReadAEnum<TeamEnums.SideOrigin>("Origin");

            return period;
        }
    }

}
