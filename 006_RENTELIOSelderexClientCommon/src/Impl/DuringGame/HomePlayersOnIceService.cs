/*
 * Sets IsHomeTeam to true in its constructor, marking this PlayersOnIceService instance as the
 * home team.
 */
using RENTELIO.Selderex.Client.Common.Contracts;

using RENTELIO.Base.Types;

namespace RENTELIO.Selderex.Client.Common.Impl.DuringGame
{
    public class HomePlayersOnIceService : PlayersOnIceService, IHomePlayersOnIceService
    {
        public HomePlayersOnIceService()
        {
            IsHomeTeam = true;
        }
    }
}
