/*
 * Player selector for the home side, which sets the inherited IsHomeTeam flag to true when
 * constructed.
 */
namespace RENTELIO.Selderex.Client.Shots.Impl.DuringGame
{
    using RENTELIO.Selderex.Client.Shots.Contracts;

    public class HomePlayerSelectorService : PlayerSelectorService, IHomePlayerSelectorService
    {
        public HomePlayerSelectorService() => IsHomeTeam = true;
    }
}
