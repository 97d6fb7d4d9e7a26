/*
 * Declares how the home and guest teams map to playing sides. Side lookups take a period number,
 * so a team's side is resolved per period.
 */
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common;
using RENTELIO.Selderex.Client.Common.CommonTypes;

namespace RENTELIO.Selderex.Client.FaceOff.Contracts.DuringGame
{
    public interface ITeamService
    {
        Team HomeTeam { get; }
        Team GuestTeam { get; }
        TeamEnums.Side HomeTeamSide(int periodnumber);
        TeamEnums.Side GuestTeamSide(int periodnumber);
        GameEnums.Zone GetOppositeZoneOfTeam(GameEnums.HomeGuest t, int perno);
        /// <summary>
        /// GetTeam is overloaded: a home or guest type needs no period, but resolving a team from a
        /// side also needs the period number.
        /// </summary>
        Team GetTeam(GameEnums.HomeGuest type);
        Team GetTeam(TeamEnums.Side side, int periodnumber);
        TeamEnums.Side GetSide(Team team, int periodnumber);
        TeamEnums.Side GetSide(GameEnums.HomeGuest type, int periodnumber);
        GameEnums.HomeGuest GetTeamType(TeamEnums.Side s, int periodnumber);
        /// <summary>
        /// Unlike the lookups, this setter takes a Period object and records the origin of the side
        /// choice along with the side.
        /// </summary>
        void SetHomeTeamSide(Period period, TeamEnums.Side side, TeamEnums.SideOrigin origin);
    }
}
