
/*
 * Guest-side player selector: the shared PlayerSelectorService with IsHome returning false.
 */
namespace RENTELIO.Selderex.Client.ToI.Impl.DuringGame
{
    internal class PlayerSelectorServiceGuest : PlayerSelectorService, IPlayerSelectorServiceGuest
    {
        protected override bool IsHome => false;
    }
}
