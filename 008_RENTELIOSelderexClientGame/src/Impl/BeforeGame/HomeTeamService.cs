/*
 * Makes a team service for the home side by setting IsHomeTeam to true when it is built.
 */
using RENTELIO.Selderex.Client.Game.Contracts;
using Unity;

namespace RENTELIO.Selderex.Client.Game.Impl.BeforeGame
{
    public class HomeTeamService : TeamService, IHomeTeamService, ITeamService
    {
        public HomeTeamService()
        {
            IsHomeTeam = true;
        }
    }
}
