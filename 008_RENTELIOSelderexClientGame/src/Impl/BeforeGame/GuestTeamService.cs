using RENTELIO.Selderex.Client.Game.Contracts;
using RENTELIO.Selderex.Server.Types.ClientService.Roster;
using Unity;

namespace RENTELIO.Selderex.Client.Game.Impl.BeforeGame
{
    public class GuestTeamService : TeamService, IGuestTeamService, ITeamService
    {
        /// <summary>
        /// Fixes this instance to the guest team.
        /// </summary>
        public GuestTeamService()
        {
            IsHomeTeam = false;
        }
    }
}
