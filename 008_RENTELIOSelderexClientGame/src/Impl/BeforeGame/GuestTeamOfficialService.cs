/*
 * Team official service set up for the guest team by clearing IsHomeTeam in its constructor.
 */
using RENTELIO.Selderex.Client.Game.Contracts;
using RENTELIO.Selderex.Client.Game.Types;

namespace RENTELIO.Selderex.Client.Game.Impl.BeforeGame
{
  public class GuestTeamOfficialService : TeamOfficialService, IGuestTeamOfficialService
  {
    public GuestTeamOfficialService()
    {
      IsHomeTeam = false;
    }
  }
}
