
/*
 * Home-side player selector: the shared PlayerSelectorService with IsHome returning true.
 */
namespace RENTELIO.Selderex.Client.ToI.Impl.DuringGame
{
    internal class PlayerSelectorServiceHome : PlayerSelectorService, IPlayerSelectorServiceHome
    {
        protected override bool IsHome => true;
    }
}
