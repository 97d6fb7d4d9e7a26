/*
 * Two selector services that share all logic with their base class and differ only in the
 * IsHomeTeam value their constructors set, which picks the home or guest team.
 */
using RENTELIO.Selderex.Client.Game.Contracts;
namespace RENTELIO.Selderex.Client.Game.Impl.DuringGame
{
  public class HomePlayerSelectorService : PlayerSelectorService, IHomePlayerSelectorService, IPlayerSelectorService
  {
    #region Constructor
    public HomePlayerSelectorService()
    {
      IsHomeTeam = true;
    }
    #endregion
  }

  public class GuestPlayerSelectorService : PlayerSelectorService, IGuestPlayerSelectorService, IPlayerSelectorService
  {
    #region Constructor
    public GuestPlayerSelectorService()
    {
      IsHomeTeam = false;
    }
    #endregion
  }		
}
