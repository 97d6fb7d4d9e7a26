/*
 * Makes a team service for the guest side by setting IsHomeTeam to false when it is built.
 */
using RENTELIO.Selderex.Client.Game.Contracts;
using Unity;

namespace RENTELIO.Selderex.Client.Game.Impl.BeforeGame
{
    public class GuestTeamService : TeamService, IGuestTeamService, ITeamService
    {
        public GuestTeamService()
        {
            IsHomeTeam = false;
        }
    }
}
