/*
 * Extension methods translate game-level enums (zones, home/guest, manpower advantage, standing)
 * into the possession enums that the possession statistics use as keys and array indices. Each
 * method is a single switch. Values without a mapping either fall back to a Total member or throw,
 * depending on the method.
 */
using System;
using static RENTELIO.Base.Enums.GameEnums;

namespace RENTELIO.Statistics.SingleGame.FaceOff.Statistics.Possession
{
    static public class EnumExtensions
    {
		/// <summary>
		/// Home and Guest swap; every other value, Total included, maps to Total.
		/// </summary>
		public static PossessionTeam ToOpposite(this PossessionTeam team)
        {
            switch(team)
            {
                case PossessionTeam.Home: return PossessionTeam.Guest;
                case PossessionTeam.Guest: return PossessionTeam.Home;
                default: return PossessionTeam.Total;
            }
        }




		/// <summary>
		/// The result depends on defzone. When defzone is OZ, OZ becomes Defensive and DZ becomes
		/// Offensive. For any other defzone, OZ becomes Offensive and DZ becomes Defensive. Neutral
		/// ignores defzone, None gives Total, and any other value throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public static PossessionZoneType ToPossessionZoneType(this Zone zone, Zone defzone)
        {
            switch (zone)
            {
                case Zone.None: return PossessionZoneType.Total;
                case Zone.OZ: return defzone != Zone.OZ?PossessionZoneType.Offensive:PossessionZoneType.Defensive;
                case Zone.Neutral: return PossessionZoneType.Neutral;
                case Zone.DZ: return defzone != Zone.OZ?PossessionZoneType.Defensive:PossessionZoneType.Offensive;
                default: throw new ArgumentOutOfRangeException("zone");
            }
        }
        public static PossessionTeam ToPossessionTeam(this HomeGuest team)
        {
            switch (team)
            {
                case HomeGuest.Home: return PossessionTeam.Home;
                case HomeGuest.Guest: return PossessionTeam.Guest;
                default: return PossessionTeam.Total;
            }
        }
        /// <summary>
        /// EQ and Total map to themselves while PP and SH swap, so applying it twice returns the
        /// input; unmapped values throw.
        /// </summary>
        public static PossessionTeamAdv ToOpposite(this PossessionTeamAdv adv)
        {
            switch (adv)
            {
                case PossessionTeamAdv.EQ: return PossessionTeamAdv.EQ;
                case PossessionTeamAdv.PP: return PossessionTeamAdv.SH;
                case PossessionTeamAdv.SH: return PossessionTeamAdv.PP;
                case PossessionTeamAdv.Total: return PossessionTeamAdv.Total;
                default: throw new Exception("Conversion error");
            }
        }
        /// <summary>
        /// A fixed mapping with no perspective: OZ is Left and DZ is Right, and Zone.None throws.
        /// </summary>
        public static PossessionZone ToPossessionZone(this Zone zone)
        {
            switch (zone)
            {
                case Zone.OZ: return PossessionZone.Left;
                case Zone.Neutral: return PossessionZone.Neutral;
                case Zone.DZ: return PossessionZone.Right;
                default: throw new Exception("Conversion not possible");
            }
        }
        /// <summary>
        /// OZ maps to Home and DZ to Guest regardless of which team is asked about; None throws.
        /// </summary>
        public static PossessionZoneTeam ToPossessionZoneTeam(this Zone zone)
        {
            switch (zone)
            {
                case Zone.OZ: return PossessionZoneTeam.Home;
                case Zone.Neutral: return PossessionZoneTeam.Neutral;
                case Zone.DZ: return PossessionZoneTeam.Guest;
                default: throw new Exception("Conversion not possible");
            }
        }
        /// <summary>
        /// Only EQ, PP and SH convert; any other value throws rather than falling back to Total.
        /// </summary>
        public static PossessionTeamAdv ToPossessionTeamAdv(this TeamAdvantage adv)
        {
            switch (adv)
            {
                case TeamAdvantage.EQ: return PossessionTeamAdv.EQ;
                case TeamAdvantage.PP: return PossessionTeamAdv.PP;
                case TeamAdvantage.SH: return PossessionTeamAdv.SH;
                default: throw new Exception("Conversion not possible");
            }
        }
        /// <summary>
        /// Only Tied, Leading and Trailing convert; anything else throws.
        /// </summary>
        public static PossessionTeamStanding ToPossessionTeamStanding(this TeamStandingType type)
        {
            switch(type)
            {
                case TeamStandingType.Tied: return PossessionTeamStanding.Tied;
                case TeamStandingType.Leading: return PossessionTeamStanding.Leading;
                case TeamStandingType.Trailing: return PossessionTeamStanding.Trailing;
                default: throw new Exception("Conversion not possible");
            }
        }


    }
}
