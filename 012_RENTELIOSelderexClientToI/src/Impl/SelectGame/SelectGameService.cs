/*
 * Provides the ToI steps that the select-game base class calls: comparing two game files and
 * opening a game. Opening builds a local game file on the login context's server connection and
 * registers it in the Unity container. It does the same for a ToI server functions object, then
 * starts the game clock writer and returns the opened game. The ClientBase factory delegates
 * resolve from this container, so they see these instances only if they are first called after
 * this step.
 */
using Prism.Events;
using RENTELIO.Statistics.SingleGame.Common.Domain;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Impl.SelectGame;
using RENTELIO.Selderex.Client.ToI.Impl.LocalGameFile;
using RENTELIO.Selderex.Client.ToI.Impl.ServerConnection;
using Unity;
using Unity.Resolution;
using RENTELIO.Base.Enums;

namespace RENTELIO.Selderex.Client.ToI.Impl.SelectGame
{
    public class SelectGameService : SelectGameServiceBase, ISelectGameService
    {
        private readonly IUnityContainer _Container;
        private readonly ILoginContext _CurrentContext;
        public SelectGameService(IUnityContainer c, ILoginContext lc)
        {
            _Container = c;
            _CurrentContext = lc;
        }
        protected override byte[] CompareGamefiles(byte[] local, byte[] server)
        {
            // Resolved fresh for each comparison, so the helper's per-run event lists are never
            // shared between calls.
            var cmp = _Container.Resolve<GameFileCompareHelper>();
            return cmp.Run(local, server);
        }
        protected override GameBase OnGameOpened(GameIdentification gameidentification, byte[] gamefile, GameEnums.HomeGuest? homeguest)
        {
            IServerConnection connection = _CurrentContext.ServerConnection;

            LocalGameFile.LocalGameFile lf = _Container.Resolve<LocalGameFile.LocalGameFile>();
            // The connection is set before OpenGame, so opening the game can already use it.
            lf.SetServerConnection(connection);
            lf.OpenGame(gameidentification, gamefile);
            // Registered as a singleton instance, replacing any earlier ILocalGameFile
            // registration for later resolves.
            _Container.RegisterInstance<ILocalGameFile>(lf);

            
            var sfsbase = _Container.Resolve<ServerFunctionsToI>();
            sfsbase.SetServerConnection(connection);

            _Container.RegisterInstance<IServerFunctions>(sfsbase);

            // Resolved after both registrations, so any container lookups it makes get the
            // instances registered above.
            _Container.Resolve<IGameClockWriter>().Start();

            return lf.Game;
        }
        protected override bool HasAdminAccess()
        {
           // The ToI client never reports admin access.
           return false;
        }
    }
}
