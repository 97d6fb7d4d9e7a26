/*
 * Rewrites selected game files on the server and hands report publishing to a per-game script.
 * Update builds a list of file types from the update parameters. For each type it opens the file
 * without creating it, decompresses and parses it, sends it back re-serialised as UTF-8 XML and
 * closes the game. Failures are collected per type into an ExecutionResult rather than thrown. The
 * server connection context is read from the login context once at construction and reused for
 * every open.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Selderex.Client.AdminTool.Contracts.GameFile;
using RENTELIO.Selderex.Client.AdminTool.Contracts.Update;
using RENTELIO.Selderex.Client.AdminTool.Types;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Proxy.Contracts;
using RENTELIO.Selderex.Server.Contracts;
using RENTELIO.Selderex.Server.Types.ClientService;
using RENTELIO.Selderex.Server.Types.ClientService.AdminTool;
using RENTELIO.Selderex.Server.Types.ClientService.Common;
using RENTELIO.Statistics.SingleGame.FaceOff;
using RENTELIO.Statistics.SingleGame.Game;
using RENTELIO.Statistics.SingleGame.Shots;
using RENTELIO.Statistics.SingleGame.ToI;
using RENTELIO.Types.Infrastructure.Messages;
using Type = RENTELIO.Base.Enums.ClientEnums.Type;
using Unity;

namespace RENTELIO.Selderex.Client.AdminTool.Impl.Update
{
    internal class GameFileUpdateService : IGameFileUpdateService
    {
        #region private fields

        private ICommonClientProxy _CommonClientProxy;
        private IShotImageResolverFactory _ShotImageFactory;
        private IGameFileService _GameFileService;
        private IReportPublisherService _PublisherService;
        /// <summary>
        /// Context of the logged-in server connection, taken at construction; every OpenGameFile
        /// call starts from it.
        /// </summary>
        private ConnectionContext _CurrentContext;

        #endregion private fields

        #region ctor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="container"></param>
        public GameFileUpdateService(IUnityContainer container)
        {
            _CommonClientProxy = container.Resolve<ICommonClientProxy>();
            _ShotImageFactory = container.Resolve<IShotImageResolverFactory>();
            _GameFileService = container.Resolve<IGameFileService>();
            _PublisherService = container.Resolve<IReportPublisherService>();

            // Needs the login context to already hold a server connection when this service is
            // constructed.
            _CurrentContext = container.Resolve<ILoginContext>().ServerConnection.Context;
        }

        #endregion ctor

        /// <summary>
        /// Updates the selected files of a game,
        /// in the order provided
        /// </summary>
        /// <returns></returns>
        public ExecutionResult Update(int gameid, GameUpdateParameters updateparams)
        {
            ExecutionResult ret = new ExecutionResult();
            // The order of this list is the processing order: game, home then guest shots, home
            // then guest ToI, then face-off. With UpdateShotFiles and PublishFOReports set, it is
            // ShotsHome, ShotsGuest, FaceOff.
            List<Type> loadtypes = new List<Type>();

            if (updateparams.UpdateGameFiles)
                loadtypes.Add(Type.Game);

            if (updateparams.UpdateShotFiles)
            {
                loadtypes.Add(Type.ShotsHome);
                loadtypes.Add(Type.ShotsGuest);
            }

            if (updateparams.UpdateTOIFiles)
            {
                loadtypes.Add(Type.ToIHome);
                loadtypes.Add(Type.ToIGuest);
            }

            // The face-off file is rewritten when face-off reports are to be published; it has no
            // separate update flag.
            if (updateparams.PublishFOReports)
                loadtypes.Add(Type.FaceOff);

            foreach (Type t in loadtypes)
            {
                // Each type has its own try block, so a failure on one file records an error and
                // the loop goes on with the next type.
                try
                {
                    var res = OpenGameFile(gameid, t);
                    XDocument doc = res.Item2;
                    var serverconnextion = res.Item1;
                    // The context returned by the open, not _CurrentContext, addresses this file
                    // for both the write and the close.
                    _CommonClientProxy.UpdateGameFile(serverconnextion, XDocToBytes(doc), null);
                    _CommonClientProxy.CloseGame(serverconnextion);
                }
                catch (Exception ex)
                {
                    handleException(ex, ret);
                }
            }

            return ret;
        }

        /// <summary>
        /// Opens an existing file of the given type without creating one, decompresses the game
        /// data and parses it. The tuple pairs the per-file context with the document.
        /// </summary>
        public Tuple<ConnectionContext, XDocument> OpenGameFile(int gameid, Type type)
        {
            var res = _CommonClientProxy.OpenGameNoCreate(_CurrentContext, gameid, type);
            byte[] data = res.GameData.DeCompress();

            return new Tuple<ConnectionContext, XDocument>(
                res.Context,
                XDocument.Load(new MemoryStream(data))); 
        }

        /// <summary>
        /// Publishes Reports for one game
        /// </summary>
        /// <param name="gameid"></param>
        /// <param name="updateparams"></param>
        /// <returns></returns>
        public ExecutionResult PublishReports(int gameid, GameUpdateParameters updateparams)
        {
            // A new script object per call keeps each game's loaded files and messages apart.
            return new UpdateGameFileScript(gameid, updateparams, _GameFileService, _PublisherService).Run();
        }

        /// <summary>
        /// Converts XDocument to Byte Array
        /// </summary>
        /// <param name="xdoc"></param>
        /// <returns></returns>
        private byte[] XDocToBytes(XDocument xdoc)
        {
            MemoryStream ms = new MemoryStream();
            XmlTextWriter xmlWriter = new XmlTextWriter(ms, Encoding.UTF8);

            xdoc.Save(xmlWriter);
            // Closing the writer flushes the buffered XML into the stream, and
            // MemoryStream.ToArray still returns the bytes after the stream is closed.
            xmlWriter.Close();

            return ms.ToArray();
        }

        /// <summary>
        /// Handles Exception
        /// </summary>
        /// <param name="ex"></param>
        /// <param name="result"></param>
        private void handleException(Exception ex, ExecutionResult result)
        {
            // A MessageException is turned into text by formatting its first message's label with
            // its parameters. For example, label "Game {0} missing" with parameter 42 gives "Game
            // 42 missing". Any other exception uses its Message.
            string message = string.Empty;

            if (ex is MessageException)
            {
                var m = (ex as MessageException).Messages.FirstOrDefault();

                // A MessageException that carries no messages adds no error to the result.
                if (m == null) return;

                string label = m.Label;
                object[] pars = m.Parameters.ToArray();
                message = string.Format(label, pars);
            }
            else message = ex.Message;

            result.AddError(
                "{0}",
                message);
        }
    }
}
