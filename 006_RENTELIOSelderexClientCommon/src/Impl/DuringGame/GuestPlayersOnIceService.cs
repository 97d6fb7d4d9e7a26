/*
 * Sets IsHomeTeam to false in its constructor, marking this PlayersOnIceService instance as not
 * the home team.
 */
using RENTELIO.Selderex.Client.Common.Contracts;

using RENTELIO.Base.Types;

namespace RENTELIO.Selderex.Client.Common.Impl.DuringGame
{
    public class GuestPlayersOnIceService : PlayersOnIceService, IGuestPlayersOnIceService
    {
        public GuestPlayersOnIceService()
        {
            IsHomeTeam = false;
        }
    }
}
