/*
 * Gives access to the home and guest teams and lets callers set the home team's side for a period.
 */
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes;

namespace RENTELIO.Selderex.Client.ToI
{
    /// <summary>
    /// Team info service interface
    /// </summary>
    public interface ITeamService
    {
		Team HomeTeam { get; }
		Team GuestTeam { get; }

		Team GetTeam(GameEnums.HomeGuest type);

		void SetHomeTeamSide(int periodNo, TeamEnums.Side side, TeamEnums.SideOrigin origin);
    }
}
