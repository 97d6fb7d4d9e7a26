/*
 * A game period holding the side each team plays on, where the sides came from and a default
 * length. The Parse extension fills the type and the sides from an XML node and returns the same
 * instance so calls can be chained. PeriodList is the set of periods that Game holds.
 */
using System;
using System.Xml.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Common.Domain;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Statistics.SingleGame.ToI.Domain
{
    public class Period : PeriodBase
    {
        internal override GameSetupBase GetGameSetup()
        {
            // Depends on Game having been set, which the constructor does.
            return Game.Setup;
        }

        internal Game Game { get; set; }

        public TeamEnums.Side HomeSide { get; internal set; }

        public TeamEnums.Side GuestSide { get; internal set; }

        public TeamEnums.SideOrigin SideOrigin { get; internal set; }

        public int DefaultLength { get; internal set; }

        public Period(Game game, int number)
        {
            Game = game;
            Number = number;
        }

        public string DisplayName
        {
            get { return FullName; }
        }

        /// <summary>
        /// Always false.
        /// </summary>
        public bool HasActions => false;
    }

    public class PeriodList : System.Collections.Generic.HashSet<Period>
    {
    }
    
    public static class PeriodExtension
    {
        /// <summary>
        /// Reads only the type and the three side attributes. Number comes from the constructor,
        /// and DefaultLength is not set here.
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
