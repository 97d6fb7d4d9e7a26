/*
 * Defines the home and guest player selector services, which differ only in that their
 * constructors set IsHomeTeam to true or false on the shared base.
 */
using RENTELIO.Selderex.Client.FaceOff.Contracts.DuringGame;

namespace RENTELIO.Selderex.Client.FaceOff.Impl.DuringGame
{
    public class HomePlayerSelecterService : PlayerSelectorService, IHomePlayerSelectorService, IPlayerSelectorService
    {
        public HomePlayerSelecterService()
        {
            IsHomeTeam = true;
        }
    }

    public class GuestPlayerSelectorService : PlayerSelectorService, IGuestPlayerSelectorService, IPlayerSelectorService
    {
        public GuestPlayerSelectorService()
        {
            IsHomeTeam = false;
        }
    }
}
