/*
 * Game-specific server calls. Each method forwards its arguments, together with the base class's
 * Context, to the matching IGameClientProxy operation and runs it through the inherited Execute.
 * It returns the proxy's result as the stated type.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Impl.ServerConnection;
using RENTELIO.Selderex.Proxy.Contracts;

namespace RENTELIO.Selderex.Client.Game.Impl.ServerConnection
{
    internal class ServerConnectionGame : ServerConnectionBase, IServerConnectionGame
    {
        /// <summary>
        /// Set once by the constructor and used by every call below.
        /// </summary>
        private IGameClientProxy _Proxy;

        public ServerConnectionGame(IGameClientProxy gp)
        {
            _Proxy = gp;
        }

        public List<RENTELIO.Selderex.Server.Types.ClientService.Game.AvailablePlayer> GetAvailablePlayers(RENTELIO.Selderex.Server.Types.ClientService.Game.SearchCriteriaPlayer sc)
        {
            // The lambda delays the proxy call so that Execute runs it, and Context is read when
            // the lambda runs, not when it is built.
            return Execute<List<RENTELIO.Selderex.Server.Types.ClientService.Game.AvailablePlayer>>(() => _Proxy.GetAvailablePlayers(Context, sc));
        }

        public List<RENTELIO.Selderex.Server.Types.ClientService.Game.AvailableTeamOfficial> GetAvailableTeamOfficials(int teamid)
        {
            return Execute<List<RENTELIO.Selderex.Server.Types.ClientService.Game.AvailableTeamOfficial>>(() => _Proxy.GetAvailableTeamOfficials(Context, teamid));
        }

        public List<RENTELIO.Selderex.Server.Types.ClientService.Game.AvailableReferee> SearchReferee(string lastnamesearch, bool includeall)
        {
            // The last-name text and the includeall flag reach the proxy unchanged.
            return Execute<List<RENTELIO.Selderex.Server.Types.ClientService.Game.AvailableReferee>>(() => _Proxy.SearchReferee(Context, lastnamesearch, includeall));
        }

        public List<RENTELIO.Selderex.Server.Types.ClientService.Game.ClubTag> GetAvailableClubTags(int teamid)
        {
            // The public name differs from the proxy operation, which is GetClubTags.
            return Execute<List<RENTELIO.Selderex.Server.Types.ClientService.Game.ClubTag>>(() => _Proxy.GetClubTags(Context, teamid));
        }

        public RENTELIO.Selderex.Server.Types.ClientService.Game.GamePreliminaryRosterModel GetChangedPreliminaryRosters(int teamGroupId)
        {
            return Execute<RENTELIO.Selderex.Server.Types.ClientService.Game.GamePreliminaryRosterModel>(() => _Proxy.GetChangedPreliminaryRosters(Context, teamGroupId));
        }

        public XElement GetStatsForPlayer(Int32 playerId, Int32 groupId, Int32 tournamentTeamId)
        {
            // Returns the proxy's XElement as it is, without mapping it to a typed model.
            return Execute<XElement>(() => _Proxy.GetStatsForPlayer(Context, playerId, groupId, tournamentTeamId));
        }
    }
}
