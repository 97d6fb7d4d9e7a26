/*
 * Converts the client's player search criteria into the server's SearchCriteriaPlayer request,
 * copying birthdate and last name and sending TeamId as TTGId.
 */
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Server.Types.ClientService.Game;

namespace RENTELIO.Selderex.Client.Game.Types
{
  public static class AvailablePlayerExtensions
  {
    internal static RENTELIO.Selderex.Server.Types.ClientService.Game.SearchCriteriaPlayer Translate(this Game.Types.SearchCriteriaPlayer x)
    {
      return new RENTELIO.Selderex.Server.Types.ClientService.Game.SearchCriteriaPlayer()
      {
        Birthdate = x.Birthdate,
        Lastname = x.Lastname,
        TTGId = x.TeamId
      };
    }
  }
}
