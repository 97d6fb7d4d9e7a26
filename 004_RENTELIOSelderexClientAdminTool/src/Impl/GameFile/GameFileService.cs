/*
 * Loads a game's client files as XML through the common client proxy, decompressing the returned
 * bytes into an XDocument paired with the connection context the open returned. Each context from
 * a successful open is recorded, so CloseContexts can close them all in one call later. Loads and
 * imports do not throw: failures become formatted errors in an ExecutionResult that GetMessages
 * returns. Fetching a file directly and importing a local file go through the server functions
 * instead of the proxy.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Selderex.Client.AdminTool.Contracts.GameFile;
using RENTELIO.Selderex.Client.AdminTool.Contracts.ServerConnection;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Proxy.Contracts;
using RENTELIO.Selderex.Server.Types.ClientService;
using RENTELIO.Selderex.Server.Types.ClientService.Common;
using RENTELIO.Types.Enums;
using RENTELIO.Types.Infrastructure.Messages;


namespace RENTELIO.Selderex.Client.AdminTool.Impl.GameFiles
{
    class GameFileService : IGameFileService
    {
        private ICommonClientProxy _CommonProxy;
        private ConnectionContext _Context;
        private IAdminToolServerFunctions _serverFunctions;
        /// <summary>
        /// Collects error text from handleException. Only TryLoadGameFile replaces it, so errors
        /// from other loads and imports build up until the next game-file load.
        /// </summary>
        private ExecutionResult _ExecutionResult = new ExecutionResult();
        /// <summary>
        /// Contexts opened by internalLoadFile. They stay open until CloseContexts runs.
        /// </summary>
        private List<ConnectionContext> ActiveConnectionContexts = new List<ConnectionContext>();

        public GameFileService(ICommonClientProxy proxy, ILoginContext context, IAdminToolServerFunctions sf)
        {
            _CommonProxy = proxy;
            // Only a server login passes its connection context; an offline login opens files
            // with a null context.
            _Context = context.Type == ConnectionEnums.ConnectionType.Remote ? context.ServerConnection.Context : null;
            _serverFunctions = sf;
        }

        #region Public

        /// <summary>
        /// Hands the data straight to the proxy without a try/catch, so unlike the loads any
        /// failure reaches the caller.
        /// </summary>
        public void UpdateFile(ConnectionContext cc, byte[] data)
        {
            _CommonProxy.UpdateGameFile(cc, data, null);
        }

        public Tuple<XDocument, ConnectionContext> TryLoadGameFile(int gameid)
        {
            // Starting a new result means GetMessages afterwards reports only errors raised since
            // this game load.
            _ExecutionResult = new ExecutionResult();
            return internalLoadFile(gameid, ClientEnums.Type.Game);
        }

        public Tuple<XDocument, ConnectionContext> TryLoadFaceOffFile(int gameid)
        {
            return internalLoadFile(gameid, ClientEnums.Type.FaceOff);
        }

        public Tuple<XDocument, ConnectionContext> TryLoadShotsFile(int gameid, GameEnums.HomeGuest clienttype)
        {
            // Home maps to ShotsHome, and every other HomeGuest value maps to ShotsGuest.
            ClientEnums.Type type = clienttype == GameEnums.HomeGuest.Home ? ClientEnums.Type.ShotsHome : ClientEnums.Type.ShotsGuest;
            return internalLoadFile(gameid, type);
        }

        public Tuple<XDocument, ConnectionContext> TryLoadToIFile(int gameid, GameEnums.HomeGuest clienttype)
        {
            ClientEnums.Type type = clienttype == GameEnums.HomeGuest.Home ? ClientEnums.Type.ToIHome : ClientEnums.Type.ToIGuest;
            return internalLoadFile(gameid, type);
        }

        public Tuple<XDocument, ConnectionContext> TryLoadFile(int gameid, ClientEnums.Type type)
        {
            return internalLoadFile(gameid, type);
        }

        #endregion Public

        #region Helpers

        /// <summary>
        /// Nothing is caught here: a failed fetch, decompression or XML parse throws to the caller
        /// and is not added to GetMessages.
        /// </summary>
        public XDocument FetchGameFile(int gameId, ClientEnums.Type type)
        {
            var result = _serverFunctions.FetchGamefile(gameId, type.ToId());
            return XDocument.Load(new MemoryStream(result.DeCompress()));
        }

        /// <summary>
        /// A failure to read the local file or to import it is logged under the area
        /// "ImportGameFile" rather than thrown.
        /// </summary>
        public void ImportGameFile(int gamenumber, int clienttypeid, string path)
        {
            try
            {
                _serverFunctions.ImportGamefile(gamenumber, clienttypeid, GetFile(path));
            }
            catch (Exception ex)
            {
                handleException(ex, "ImportGameFile");
            }
        }


        /// <summary>
        /// Reads the whole file into a buffer sized from the stream length before reading.
        /// </summary>
        private byte[] GetFile(string path)
        {
            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                byte[] data = new byte[fs.Length];
                int br;
                int pos = 0;
                int needToRead = (int)fs.Length;

                // read may return anything from 0 to numBytesToRead.
                while (needToRead > 0)
                {
                    br = fs.Read(data, pos, needToRead);
                    // If the stream ends before the expected length, the loop stops and the unread
                    // tail of the buffer stays zero-filled.
                    if (br == 0)
                        break;
                    needToRead -= br;
                    pos += br;
                }
                return data;
            }
        }

        /// <summary>
        /// Opens an existing game file without creating one. On any failure it records the error
        /// and returns null, so callers must check for null.
        /// </summary>
        private Tuple<XDocument, ConnectionContext> internalLoadFile(int gameid, ClientEnums.Type type)
        {
            try
            {
                OpenResult result = _CommonProxy.OpenGameNoCreate(_Context, gameid, type);
                byte[] data = result.GameData.DeCompress();
                // The context is recorded only after decompression succeeds. If the XML parse
                // below then fails, the context is still in the list and is closed by
                // CloseContexts.
                ActiveConnectionContexts.Add(result.Context);

                return new Tuple<XDocument, ConnectionContext>(XDocument.Load(new MemoryStream(data)), result.Context);
            }
            catch (Exception ex)
            {
                handleException(ex, String.Format("Open Client '{0}'", type));
                return null;
            }
        }

        private void handleException(Exception ex, string area)
        {
            string text = string.Empty;

            // For a MessageException only the first message is used, with its Label as a format
            // string. For example, the label "Game {0} not found" with parameter 12 gives "Game 12
            // not found".
            if (ex is MessageException)
            {
                var msg = (ex as MessageException).Messages.First();
                text = string.Format(msg.Label, msg.Parameters.ToArray());
            }
            else
                text = ex.Message;

            // For example, this records "Open Client 'FaceOff' - Game 12 not found".
            _ExecutionResult.AddError("{0} - {1}", area, text);
        }

        public ExecutionResult GetMessages()
        {
            return _ExecutionResult;
        }

        public void CloseContexts()
        {
            // Closes each recorded context, then empties the list so a later call does not close
            // the same contexts again.
            lock (ActiveConnectionContexts)
            {
                foreach (var cc in ActiveConnectionContexts)
                    _CommonProxy.CloseGame(cc);
                ActiveConnectionContexts.Clear();
            }
        }
        #endregion Helpers
    }
}
