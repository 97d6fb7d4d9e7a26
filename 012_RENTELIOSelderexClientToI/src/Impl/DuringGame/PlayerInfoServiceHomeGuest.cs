/*
 * Two PlayerInfoService variants that differ only in team side. Each resolves the matching side's
 * player selector from the Unity container when it is built, and answers IsHome with a fixed
 * value.
 */
using RENTELIO.Selderex.Client.ToI.Contracts.DuringGame;
using RENTELIO.Selderex.Client.Infrastructure;
using RENTELIO.Selderex.Client.ToI.Types.Player;
using RENTELIO.Selderex.Client.Common.Contracts;
using Unity;
using RENTELIO.Statistics.SingleGame.ToI.Domain;
using RENTELIO.Selderex.Client.Common;

namespace RENTELIO.Selderex.Client.ToI.Impl.DuringGame
{
    class PlayerInfoServiceHome : PlayerInfoService, IPlayerInfoServiceHome
    {
        public PlayerInfoServiceHome(IUnityContainer c)
        {
            // Resolving here requires IPlayerSelectorServiceHome to be registered before this
            // service is created.
            _PlayerSelectorService = c.Resolve<IPlayerSelectorServiceHome>();
        }
        protected override bool IsHome
        {
            get { return true; }
        }
    }

    class PlayerInfoServiceGuest : PlayerInfoService, IPlayerInfoServiceGuest
    {
        public PlayerInfoServiceGuest(IUnityContainer c)
        {
            // This is the guest counterpart; IPlayerSelectorServiceGuest must already be
            // registered.
            _PlayerSelectorService = c.Resolve<IPlayerSelectorServiceGuest>();
        }

        protected override bool IsHome
        {
            get { return false; }
        }
    }
}
