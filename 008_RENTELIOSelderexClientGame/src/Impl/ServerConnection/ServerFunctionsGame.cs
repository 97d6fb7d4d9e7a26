/*
 * Passes the game client's server requests (lookups of players, team officials, referees and club
 * tags, a player's stats, changed preliminary rosters) straight to the game-specific connection.
 * Each request first runs the connection() guard. GameImplementationBase resolves this instance as
 * IServerFunctionsGame on first use.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Impl.ServerConnection;
using RENTELIO.Selderex.Client.Game.Contracts;
using RENTELIO.Selderex.Server.Types.ClientService.Game;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Client.Game.Impl.ServerConnection
{
    /// <summary>
    /// Holds the connection set through SetServerConnection; ServerConnection returns null until
    /// that call has been made, and every call then fails with "No connection to server".
    /// </summary>
    internal class ServerFunctionsGame : ServerFunctionsBase, IServerFunctionsGame
    {
        /// <summary>
        /// Typed as IServerConnectionGame so the game-specific requests below can be called; the
        /// override under it gives the same object to the base class as the general
        /// IServerConnection.
        /// </summary>
        private IServerConnectionGame _ServerConnection;

        protected override IServerConnection ServerConnection
        {
            get { return _ServerConnection; }
        }

        /// <summary>
        /// Must be called before any server call, as OnGameOpened does before registering this
        /// instance.
        /// </summary>
        public void SetServerConnection(IServerConnectionGame connection)
        {
            _ServerConnection = connection;
        }

        /// <summary>
        /// Every public method goes through this guard, so the request throws MessageException
        /// whenever the base class's IsAvailable is false.
        /// </summary>
        private IServerConnectionGame connection()
        {
            if (!IsAvailable)
                throw new MessageException("No connection to server");

            return _ServerConnection;
        }

        public List<AvailablePlayer> GetAvailablePlayers(SearchCriteriaPlayer sc)
        {
            return connection().GetAvailablePlayers(sc);
        }

        public List<AvailableTeamOfficial> GetAvailableTeamOfficials(int teamid)
        {
            return connection().GetAvailableTeamOfficials(teamid);
        }

        public List<AvailableReferee> SearchReferee(string lastnamesearch, bool includeall)
        {
            return connection().SearchReferee(lastnamesearch, includeall);
        }

        public List<ClubTag> GetAvailableClubTags(int teamid)
        {
            return connection().GetAvailableClubTags(teamid);
        }

        /// <summary>
        /// Returns the server's XElement as it is; no parsing happens here.
        /// </summary>
        public XElement GetStatsForPlayer(int playerId, int groupId, int tournamentTeamId)
        {
            return connection().GetStatsForPlayer(playerId, groupId, tournamentTeamId);
        }

        public GamePreliminaryRosterModel GetChangedPreliminaryRosters(int teamGroupId)
        {
            return connection().GetChangedPreliminaryRosters(teamGroupId);
        }
    }
}
