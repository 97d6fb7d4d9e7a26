/*
 * Ties the shared shots and face-off team grid logic to the home side by exposing the injected
 * home team service as the base class's TeamService.
 */
using RENTELIO.Selderex.Client.Game.Contracts;

namespace RENTELIO.Selderex.Gui.Game.Intermission.ViewModels
{
    public class ShotsFOHomeTeamVM : ShotsFOTeamVMBase
    {
        private ITeamService _TeamService;

        public ShotsFOHomeTeamVM(IHomeTeamService ts)
        {
            _TeamService = ts;
        }

        protected override ITeamService TeamService { get { return _TeamService; } }
    }
}
