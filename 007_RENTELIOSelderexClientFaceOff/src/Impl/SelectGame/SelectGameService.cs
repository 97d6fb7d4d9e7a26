using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Impl.SelectGame;
using RENTELIO.Selderex.Client.FaceOff.Contracts.LocalGameFile;
using RENTELIO.Selderex.Client.FaceOff.Impl.ServerConnection;
using Unity;

namespace RENTELIO.Selderex.Client.FaceOff.Impl.SelectGame
{
    public class SelectGameService : SelectGameServiceBase, ISelectGameService
    {
        IUnityContainer _Container;
        ILoginContext _CurrentContext;

        public SelectGameService(IUnityContainer c, ILoginContext lc)
        {
            _Container = c;
            _CurrentContext = lc;
        }

        /// <summary>
        /// Returns the chosen file bytes and passes on any GameFileMismatchException from the
        /// helper.
        /// </summary>
        protected override byte[] CompareGamefiles(byte[] local, byte[] server)
        {
            GameFileCompareHelper h = _Container.Resolve<GameFileCompareHelper>();
            return h.Run(local, server);
        }

        /// <summary>
        /// Opens the game and registers ILocalGameFile and IServerFunctions in the container. Both
        /// must be registered before anything resolves the face-off services, which read them on
        /// first use. The face-off client is not team specific, so homeguest is not used.
        /// </summary>
        protected override Statistics.SingleGame.Common.Domain.GameBase OnGameOpened(GameIdentification gameidentification, byte[] gamefile, GameEnums.HomeGuest? homeguest)
        {
            var conn = _CurrentContext.ServerConnection;

            LocalGameFile.LocalGameFile lgf = _Container.Resolve<LocalGameFile.LocalGameFile>();
            lgf.SetServerConnection(conn);
            lgf.OpenGame(gameidentification, gamefile);
            _Container.RegisterInstance<ILocalGameFile>(lgf);

            // Gets the same connection as the local game file, so both talk to one server session.
            var server = _Container.Resolve<ServerFunctionsFaceOff>();
            server.SetServerConnection(conn);
            _Container.RegisterInstance<IServerFunctions>(server);

            return lgf.Game;
        }

        protected override bool HasAdminAccess()
        {
            return false;
        }
    }
}
