/*
 * Opens a selected game by resolving a LocalGameFile and a ServerFunctionsGame from the Unity
 * container. It wires both to the login context's server connection and registers them as the
 * container's instances for their interfaces. CompareGamefiles passes the local and server file
 * bytes to GameFileCompareHelper. That helper throws on a mismatch and otherwise returns the file
 * to use. The opened LocalGameFile is kept so that HasAdminAccess can require an open game.
 */
using System;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Impl.SelectGame;
using RENTELIO.Statistics.SingleGame.Game;
using RENTELIO.Selderex.Proxy.Contracts;
using RENTELIO.Statistics.SingleGame.Common.Domain;
using RENTELIO.Selderex.Client.Common.Contracts.LocalGameFile;
using RENTELIO.Selderex.Client.Game.Impl.LocalGameFile;
using RENTELIO.Selderex.Client.Game.Impl.ServerConnection;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using Unity;

namespace RENTELIO.Selderex.Client.Game.Impl.SelectGame
{
    public class SelectGameService : SelectGameServiceBase, ISelectGameService
    {
        /// <summary>
        /// Used both to resolve helpers and to register the per-game instances that later resolves
        /// will return.
        /// </summary>
        private IUnityContainer _Container;

        private ILoginContext _CurrentContext;
        private LocalGameFile.LocalGameFile gamefile;

        public SelectGameService(IUnityContainer c, IStatusService ssv, ILoginContext lc, ILocalGameFileService lgfs)
        {
            _Container = c;
            _CurrentContext = lc;
        }

        protected override byte[] CompareGamefiles(byte[] local, byte[] server)
        {
            return _Container.Resolve<GameFileCompareHelper>().Run(local, server);
        }

        protected override GameBase OnGameOpened(GameIdentification gameidentification, Byte[] file, GameEnums.HomeGuest? homeguest)
        {
            //register local gamefile
            LocalGameFile.LocalGameFile lf = _Container.Resolve<LocalGameFile.LocalGameFile>();
            // The as cast gives null when there is no connection or it is not an
            // IServerConnectionGame, and that null is handed to both objects.
            var sc = _CurrentContext.ServerConnection as IServerConnectionGame;
            lf.SetServerConnection(sc);
            lf.OpenGame(gameidentification, file);
            // From here on, resolving ILocalGameFile returns this game's file, taking the place of
            // any instance registered for an earlier game.
            _Container.RegisterInstance<RENTELIO.Selderex.Client.Game.Contracts.ILocalGameFile>(lf);

            //register server functions game
            ServerFunctionsGame sf = _Container.Resolve<ServerFunctionsGame>();
            sf.SetServerConnection(sc);
            _Container.RegisterInstance<RENTELIO.Selderex.Client.Game.Contracts.IServerFunctionsGame>(sf);
            // Registered under both the game and the common interface, so both resolve to this one
            // object.
            _Container.RegisterInstance<Common.Contracts.IServerFunctions>(sf);

            this.gamefile = lf;
            return lf.Game;
        }

        protected override bool HasAdminAccess()
        {
            // With no connection, only the login user's old-season right counts. With a
            // connection, the connection user's template or group right also grants access. Both
            // branches return false while no game is open.
            if (_CurrentContext.ServerConnection == null)
                return gamefile != null && _CurrentContext.User.HasOldSeasonAccess;
            else
                return gamefile != null && (_CurrentContext.User.HasOldSeasonAccess || _CurrentContext.ServerConnection.User.HasTemplateOrGroupAccess);
        }

    }
}
