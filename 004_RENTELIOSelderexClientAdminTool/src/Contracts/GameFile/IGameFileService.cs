using System;
using System.Xml.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Server.Types.ClientService;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Client.AdminTool.Contracts.GameFile
{
    /// <summary>
    /// Reads the stored game files of a game from the server and writes them back. The TryLoad
    /// calls return null for a file that cannot be opened and gather the reason in GetMessages;
    /// the games they open on the server are closed with CloseContexts.
    /// </summary>
    public interface IGameFileService
    {
        /// <summary>
        /// Starts a new batch of messages.
        /// </summary>
        Tuple<XDocument, ConnectionContext> TryLoadGameFile(int gameid);
        Tuple<XDocument, ConnectionContext> TryLoadFaceOffFile(int gameid);
        Tuple<XDocument, ConnectionContext> TryLoadShotsFile(int gameid, GameEnums.HomeGuest clienttype);
        Tuple<XDocument, ConnectionContext> TryLoadToIFile(int gameid, GameEnums.HomeGuest clienttype);
        Tuple<XDocument, ConnectionContext> TryLoadFile(int gameid, ClientEnums.Type type);

        /// <summary>
        /// Writes the file opened under the context back to the server.
        /// </summary>
        void UpdateFile(ConnectionContext cc, byte[] data);

        /// <summary>
        /// Downloads a stored file of the game.
        /// </summary>
        XDocument FetchGameFile(int gameId, ClientEnums.Type type);

        /// <summary>
        /// Uploads the local file at path as the game's file of the client type; a failure is
        /// gathered in GetMessages.
        /// </summary>
        void ImportGameFile(int gamenumber, int clienttypeid, string path);

        ExecutionResult GetMessages();

        void CloseContexts();
    }
}
