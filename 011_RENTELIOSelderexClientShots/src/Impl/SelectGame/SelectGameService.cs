/*
 * Opens a selected game for the shots client and hands local-versus-server file comparison to
 * GameFileCompareHelper. OnGameOpened resolves a LocalGameFile and a ServerFunctionsShots from the
 * Unity container and gives both the login context's server connection. It then registers them as
 * the ILocalGameFile and IServerFunctions instances that later resolves receive.
 */
using Prism.Events;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Impl.SelectGame;
using RENTELIO.Selderex.Client.Shots.Contracts;
using RENTELIO.Selderex.Client.Shots.Impl.ServerConnection;
using RENTELIO.Statistics.SingleGame.Shots;
using Unity;

namespace RENTELIO.Selderex.Client.Shots.Impl.SelectGame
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

		LocalGameFile.LocalGameFile _LocalGameFile;

		protected override byte[] CompareGamefiles(byte[] local, byte[] server)
		{
			GameFileCompareHelper h = _Container.Resolve<GameFileCompareHelper>();
			return h.Run(local, server);
		}
		protected override Statistics.SingleGame.Common.Domain.GameBase OnGameOpened(GameIdentification gameidentification, byte[] gamefile, GameEnums.HomeGuest? homeguest)
		{
			//create new local game file
			LocalGameFile.LocalGameFile lgf = _Container.Resolve<LocalGameFile.LocalGameFile>();
			var conn = _CurrentContext.ServerConnection;
			// The connection is set before OpenGame, and the instance is registered only after the
			// game has loaded, so dependents such as ReportsService get an opened file.
			lgf.SetServerConnection(conn);
			lgf.OpenGame(gameidentification, gamefile);
			_Container.RegisterInstance<ILocalGameFile>(lgf);

			//for easy access
			_LocalGameFile = lgf;

			//register an instance of ServerFunctions for shots
			var server = _Container.Resolve<ServerFunctionsShots>();
			server.SetServerConnection(conn);
			_Container.RegisterInstance<IServerFunctions>(server);

			//return generic game
			return lgf.Game;
		}

		protected override bool HasAdminAccess()
		{
			// The shots client never grants admin access.
			return false;
		}
	}
}
