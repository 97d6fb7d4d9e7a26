/*
 * Forwards game-client lookups to the server's IGameClientService through the base ProxyBase
 * class. Each method calls the base Call with a lambda that invokes the same-named service
 * operation, passing the arguments through unchanged. It returns only the Value of the result.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using RENTELIO.Selderex.Proxy.Contracts;
using RENTELIO.Selderex.Server.Contracts.ClientService;
using RENTELIO.Selderex.Server.Types.ClientService;
using RENTELIO.Selderex.Server.Types.ClientService.Game;

namespace RENTELIO.Selderex.Proxy.Impl
{
    internal class GameClientProxy : ProxyBase<IGameClientService, IProxyConfiguration>, IGameClientProxy
    {
        /// <summary>
        /// Path segment for this service; the other proxies return their own segments such as
        /// "/GameClockService" or "/StatisticsClient".
        /// </summary>
        protected override string Path()
        {
            return "/GameClient";
        }

        public List<AvailablePlayer> GetAvailablePlayers( ConnectionContext context, SearchCriteriaPlayer sc )
        {
            // Every method below uses this pattern: any error handling belongs to Call, and only
            // the Value payload reaches the caller.
            return Call( x => x.GetAvailablePlayers( context, sc ) ).Value;
        }

        public List<AvailableTeamOfficial> GetAvailableTeamOfficials( ConnectionContext context, int teamid )
        {
            return Call( x => x.GetAvailableTeamOfficials( context, teamid ) ).Value;
        }

        public List<ClubTag> GetClubTags( ConnectionContext context, int ttgid )
        {
            return Call( x => x.GetClubTags( context, ttgid ) ).Value;
        }

        public List<AvailableReferee> SearchReferee( ConnectionContext context, string lastnamesearch, bool includeall )
        {
            return Call( x => x.SearchReferee( context, lastnamesearch, includeall ) ).Value;
        }

        public XElement GetStatsForPlayer( ConnectionContext context, int playerId, int groupId, int tournamentTeamId )
        {
            return Call( x => x.GetStatsForPlayer( context, playerId, groupId, tournamentTeamId ) ).Value;
        }

        public GamePreliminaryRosterModel GetChangedPreliminaryRosters( ConnectionContext context, int teamGroupId )
        {
            return Call( x => x.GetChangedPreliminaryRosters( context, teamGroupId ) ).Value;
        }
    }
}
