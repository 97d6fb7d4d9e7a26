/*
 * Game period model and its parsing. Parse sets only the period type, from an XML attribute; the
 * number and owning game come from the constructor. PeriodList holds a game's periods in a hash
 * set.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Base.Enums;
using GameEnums = RENTELIO.Base.Enums.GameEnums;
using RENTELIO.Statistics.SingleGame.Common.Domain;

namespace RENTELIO.Statistics.SingleGame.ShotsLight.Domain
{
    public static class PeriodExtension
    {
        public static Period Parse(this Period period, XElement node)
        {
            period.Type = node.ReadAEnum<GameEnums.PeriodType>("PeriodType");
            return period;
        }

    }

    public class Period : PeriodBase
    {
        internal override GameSetupBase GetGameSetup()
        {
            return Game.Setup;
        }

        /// <summary>
        /// GetGameSetup reaches the setup through this reference, so it must be set before that
        /// call; the constructor sets it.
        /// </summary>
        internal Game Game { get; set; }

        public Period(Game game, int number)
        {
            Game = game;
            Number = number;
        }

        public string DisplayName
        {
            get
            {
                // FullName comes from PeriodBase and is exposed unchanged.
                return FullName;
            }
        }

        public bool HasActions
        {
            get
            {
                return true;
            }
        }

    }

    public class PeriodList : HashSet<Period>
    {
        public PeriodList()
        {
        }
    }
}
