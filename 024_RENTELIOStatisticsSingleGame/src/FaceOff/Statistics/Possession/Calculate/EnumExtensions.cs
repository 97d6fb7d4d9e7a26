/*
 * Converts the game's enums into the possession enums that IntStore and TeamPeriodPossession use
 * as array indices, and converts zones back. Values a mapping does not name fall back to a
 * default: EQ for advantages, Tied for standings and Right for zones.
 */
using GameEnums = RENTELIO.Base.Enums.GameEnums;

namespace RENTELIO.Statistics.SingleGame.FaceOff.Statistics.Possession.Calculate
{
    internal static class EnumExtensions
    {
        public static PossessionTeam ToPossessionTeam(this GameEnums.HomeGuest hg)
        {
            return hg == GameEnums.HomeGuest.Home ? PossessionTeam.Home : PossessionTeam.Guest;
        }

        public static PossessionTeamAdv ToPossessionTeamAdv(this GameEnums.TeamAdvantage adv)
        {
            switch (adv)
            {
                case GameEnums.TeamAdvantage.PP:
                    return PossessionTeamAdv.PP;
                case GameEnums.TeamAdvantage.SH:
                    return PossessionTeamAdv.SH;
                default:
                    return PossessionTeamAdv.EQ;
            }
        }

        /// <summary>
        /// Any other standing value becomes Tied, the same fallback GetMax uses in
        /// TeamPeriodPossession.
        /// </summary>
        public static PossessionTeamStanding ToPossessionTeamStanding(this GameEnums.TeamStandingType standingtype)
        {
            switch (standingtype)
            {
                case GameEnums.TeamStandingType.Tied:
                    return PossessionTeamStanding.Tied;
                case GameEnums.TeamStandingType.Leading:
                    return PossessionTeamStanding.Leading;
                case GameEnums.TeamStandingType.Trailing:
                    return PossessionTeamStanding.Trailing;
                default:
                    return PossessionTeamStanding.Tied;
            }
        }

        /// <summary>
        /// Any zone other than Left or Neutral maps to Right.
        /// </summary>
        public static PossessionZone ToPossessionZone(this GameEnums.Zone zone)
        {
            switch (zone)
            {
                case GameEnums.Zone.Neutral:
                    return PossessionZone.Neutral;
                case GameEnums.Zone.Left:
                    return PossessionZone.Left;
                default:
                    return PossessionZone.Right;
            }
        }


        /// <summary>
        /// Reverses ToPossessionZone for Neutral and Left. Every other possession zone, including
        /// PossessionZone.Total, becomes Right.
        /// </summary>
        public static GameEnums.Zone ToNonPowerPlayZone(this PossessionZone zone)
        {
            switch (zone)
            {
                case PossessionZone.Neutral:
                    return GameEnums.Zone.Neutral;
                case PossessionZone.Left:
                    return GameEnums.Zone.Left;
                default:
                    return GameEnums.Zone.Right;
            }
        }

        /// <summary>
        /// Classifies a zone relative to a team's defensive zone: Neutral stays Neutral, the given
        /// defensive zone becomes Defensive, and any other zone becomes Offensive. With Left as the
        /// defensive zone, Right maps to Offensive.
        /// </summary>
        public static PossessionZoneType ToPossessionZoneType(this GameEnums.Zone zone, GameEnums.Zone DefensiveZone)
        {
            switch (zone)
            {
                case GameEnums.Zone.Neutral:
                    return PossessionZoneType.Neutral;
                default:
                    return zone == DefensiveZone ? PossessionZoneType.Defensive : PossessionZoneType.Offensive;
            }
        }
    }
}
