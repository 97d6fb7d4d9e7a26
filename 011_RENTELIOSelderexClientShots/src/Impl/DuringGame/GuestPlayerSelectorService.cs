/*
 * Player selector for the guest side, which sets the inherited IsHomeTeam flag to false when
 * constructed.
 */
namespace RENTELIO.Selderex.Client.Shots.Impl.DuringGame
{
    using RENTELIO.Selderex.Client.Shots.Contracts;

    public class GuestPlayerSelectorService : PlayerSelectorService, IGuestPlayerSelectorService
    {
        public GuestPlayerSelectorService() => IsHomeTeam = false;
    }
}
