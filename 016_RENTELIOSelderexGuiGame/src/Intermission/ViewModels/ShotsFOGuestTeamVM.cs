/*
 * Ties the shared shots and face-off team grid logic to the guest side by exposing the injected
 * guest team service as the base class's TeamService.
 */
using RENTELIO.Selderex.Client.Game.Contracts;

namespace RENTELIO.Selderex.Gui.Game.Intermission.ViewModels
{
    public class ShotsFOGuestTeamVM : ShotsFOTeamVMBase
    {
        private ITeamService _TeamService;

        public ShotsFOGuestTeamVM(IGuestTeamService ts)
        {
            _TeamService = ts;
        }

        protected override ITeamService TeamService { get { return _TeamService; } }
    }
}
