/*
 * Team official service set up for the home team by setting IsHomeTeam in its constructor;
 * everything else is inherited.
 */
using RENTELIO.Selderex.Client.Game.Contracts;
using RENTELIO.Selderex.Client.Game.Types;
using RENTELIO.Statistics.SingleGame.Game.Domain;

namespace RENTELIO.Selderex.Client.Game.Impl.BeforeGame
{
  public class HomeTeamOfficialService : TeamOfficialService, IHomeTeamOfficialService
  {
    public HomeTeamOfficialService()
    {
      IsHomeTeam = true;
    }

  }
}
