/*
 * Base for the game selection service: it lists seasons, venues and games, and opens a game from
 * the local file store or from the server. In local mode the stored file is used directly.
 * Otherwise the server copy is fetched and the local copy read, one of them is chosen or merged by
 * the subclass's CompareGamefiles, and the broadcast and info clients are started before the game
 * opens. Opening records the last season and game on the user, saves the user store, lets the
 * subclass build the domain game, refreshes admin access and publishes a GameSelectedEvent with
 * short and long descriptions. Services arrive only through InjectServices, which must run before
 * any other member is used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Contracts.GameInformation;
using RENTELIO.Selderex.Client.Common.Contracts.LocalGameFile;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;
using RENTELIO.Selderex.Types;
using RENTELIO.Selderex.Types.Base;
using RENTELIO.Statistics.SingleGame.Common.Domain;
using RENTELIO.Types.Enums;
using RENTELIO.Types.Extensions;
using RENTELIO.Types.Infrastructure.Messages;
using GameBase = RENTELIO.Statistics.SingleGame.Common.Domain.GameBase;
using IdName = RENTELIO.Selderex.Types.Base.IdName;
using Prism.Events;
using Unity;
using static RENTELIO.Base.Enums.GameEnums;
using static RENTELIO.Types.Enums.ConnectionEnums;

namespace RENTELIO.Selderex.Client.Common.Impl.SelectGame
{
    public abstract class SelectGameServiceBase : ISelectGameService
    {
        private IUnityContainer _Container;
        private ILocalGameFilesSearchService _LocalSearchService;
        private ILocalGameFileService _LocalGameFileService;
        private ILoginContext _CurrentContext;
        private IStatusService _StatusService;
        private IServerBroadcastService _ServerBroadcastService;
        private IInfoClient _InfoClient;
        private SearchHelper _SearchHelper;
        private IClientConfiguration _ClientConfig;

        /// <summary>
        /// Receives the local and server bytes of a game and returns the bytes to open; it is
        /// called only when no version was forced, both copies exist and openAsNew is false.
        /// </summary>
        protected abstract byte[] CompareGamefiles(byte[] local, byte[] server);
        /// <summary>
        /// Turns the chosen bytes into the domain game; its result feeds the descriptions in the
        /// published event, and a null result yields empty descriptions.
        /// </summary>
        protected abstract GameBase OnGameOpened(GameIdentification gameidentification, byte[] gamefile, HomeGuest? homeguest);

        protected abstract bool HasAdminAccess();

        [InjectionMethod]
        public void InjectServices(IUnityContainer c, ILoginContext lc,
            ILocalGameFileService lgfs, 
            IStatusService ssv, SearchHelper sh,
            ILocalGameFilesSearchService lgfss,
            IClientConfiguration clientconfig,
            IInfoClient infoclient,
            IServerBroadcastService serverBroadcastService)
        {
            _Container = c;
            _CurrentContext = lc;
            _LocalGameFileService = lgfs;
            _LocalSearchService = lgfss;
            _StatusService = ssv;
            _SearchHelper = sh;
            _ClientConfig = clientconfig;
            _InfoClient = infoclient;
            _ServerBroadcastService = serverBroadcastService;
        }

        public IList<DistrictLookup> GetAllCachedGames(int seasonid, HomeGuest? homeguest = null)
        {
            return _SearchHelper.GetAllLocalGames(seasonid, homeguest);
        }

        public int GetLastReportedGame()
        {
            // Returns -1 when the user has no last game recorded.
            return _CurrentContext.User.LastGameId ?? -1;
        }

        public IList<DistrictLookup> GetGames(SearchCriteria sc, HomeGuest? homeguest = null)
        {
            return _SearchHelper.GetGames(sc, homeguest);
        }

        public IList<IdName> GetValidVenues()
        {
            return _SearchHelper.GetValidVenues();
        }

        public IList<IdName> GetValidSeasons()
        {

            // Local mode has no server connection to ask, so seasons come from the local file
            // search service.
            if (_CurrentContext.Type == ConnectionType.Local)
            {
                return _LocalSearchService.Seasons;
            }

            return _CurrentContext.ServerConnection.Seasons.Select(x => new IdName
            {
                Id = x.Id,
                Name = x.Name
            }).ToList();
        }

        public int CurrentSeasonId
        {
            get
            {
                // Local mode relies on LastSeasonId, which performGameOpen writes each time a game
                // opens; while it is unset, a MessageException is thrown.
                if (_CurrentContext.Type == ConnectionType.Local)
                {
                    if (_CurrentContext.User.LastSeasonId.HasValue)
                        return _CurrentContext.User.LastSeasonId.Value;
                    throw new MessageException(
                        "No current season available. Open a game remote once to get current season");
                }

                // The season flagged Current is taken; if several are flagged, the first in the
                // server's list wins.
                var curseason = _CurrentContext.ServerConnection.Seasons.FirstOrDefault(x => x.Current);
                if (curseason == null)
                {
                    throw new MessageException("No current season available from server.");
                }

                return curseason.Id;
            }
        }


        /// <summary>
        /// Builds six lines: game number, period setup name, home and guest team names, venue, id
        /// and date; a null game yields an empty string.
        /// </summary>
        private string getLongGameInfo(GameBase gb)
        {
            StringBuilder sb = new StringBuilder();
            if (gb != null)
            {
                sb.AppendFormatLine("{0}", gb.Information.GameNumber);
                sb.AppendFormatLine("{0}", gb.GetSetup().Periods.DisplayName);
                sb.AppendFormatLine("{0} - {1}", gb.GetHomeTeam().Name, gb.GetGuestTeam().Name);
                sb.AppendFormatLine("{0}", gb.Information.Venue.Name);
                sb.AppendFormatLine("Game Id: {0}", gb.Id);
                sb.AppendFormat("Gamedate: {0}", gb.Information.GameDateTime);
            }

            return sb.ToString();
        }

        private string getShortGameInfo(GameBase gb)
        {
            StringBuilder sb = new StringBuilder();
            if (gb != null)
            {
                sb.AppendFormat("{0} - {1}", gb.GetHomeTeam().Shortname, gb.GetGuestTeam().Shortname);
            }

            return sb.ToString();
        }

        public void OpenGame(GameIdentification gameidentification, bool openAsNew,
            FileVersion gamefileversion = FileVersion.Default, HomeGuest? homeguest = null)
        {
            if (_CurrentContext.Type == ConnectionType.Local)
            {
                // An explicit request for the server version is refused, but Default and Local
                // both read the stored file.
                if (gamefileversion == FileVersion.Server)
                {
                    throw new MessageException("Could not open server file in Local Mode");
                }

                byte[] localfile = _LocalGameFileService.Get(gameidentification, homeguest);

                performGameOpen(gameidentification, localfile, homeguest);
            }
            else
            {
                openFromServer(gameidentification, openAsNew, gamefileversion, homeguest);
            }
        }

        private void performGameOpen(GameIdentification gameidentification, byte[] file, HomeGuest? homeguest)
        {
            // A null file stops the open before any user state changes, for example when a game
            // has no local copy in local mode or the forced version does not exist.
            if (file == null) throw new MessageException("Could not open game");

            _CurrentContext.User.LastSeasonId = gameidentification.SeasonId;
            _CurrentContext.User.LastGameId = gameidentification.GameId;
            // The last season and game are saved before the subclass builds the game, so they
            // persist even if OnGameOpened throws.
            _Container.Resolve<ICachedUserStore>().Save();
            var domaingame = OnGameOpened(gameidentification, file, homeguest);

            // Evaluated only after OnGameOpened has run, so it reflects the state left by opening
            // this game.
            _CurrentContext.User.HasAdminAccess = HasAdminAccess();

            _Container.Resolve<IEventAggregator>().GetEvent<GameSelectedEvent>().Publish(new GameSelectedEvent()
            {
                HomeGuest = homeguest,
                ShortInfo = getShortGameInfo(domaingame),
                LongInfo = getLongGameInfo(domaingame)
            });
        }

        private void openFromServer(GameIdentification gameidentification, bool openAsNew,
            FileVersion gamefileversion = FileVersion.Default, HomeGuest? homeguest = null)
        {
            var clienttype = _ClientConfig.GetClientType(homeguest);
            byte[] finalgamefile = null;

            // Becomes true once the server has opened the game and returns to false only after the
            // whole open succeeds; the finally block uses it to close the server game when a later
            // step throws.
            bool closeonerror = false;
            try
            {
                byte[] serverfile = null;

                _StatusService.Perform("Loading game from server", () =>
                {
                    // The flag is set right after the server call returns, so a failed server open
                    // is not followed by a close.
                    serverfile = _CurrentContext.ServerConnection.OpenGame(gameidentification.GameId, clienttype, openAsNew);
                    closeonerror = true;
                });

                byte[] localfile = _LocalGameFileService.Get(gameidentification, homeguest);
                
                // Forcing one version first backs up the other one to the server, passing true
                // when the bytes sent are the local copy.
                if (gamefileversion == FileVersion.Server)
                {
                    finalgamefile = serverfile;
                    if (localfile != null)
                        _CurrentContext.ServerConnection.BackupGameFile(gameidentification.GameId, true, clienttype, localfile);
                }
                else if (gamefileversion == FileVersion.Local)
                {
                    finalgamefile = localfile;
                    if (serverfile != null)
                        _CurrentContext.ServerConnection.BackupGameFile(gameidentification.GameId, false, clienttype, serverfile);
                }
                else
                {
                    // Default choice: without a local copy the server copy is used; with both
                    // copies, openAsNew picks the server copy and otherwise CompareGamefiles
                    // merges them; with only a local copy, that copy is used. Example: local and
                    // server both present, openAsNew false, gives CompareGamefiles(local, server).
                    if (localfile == null)
                    {
                        finalgamefile = serverfile;
                    }
                    else if (serverfile != null)
                    {
                        if (openAsNew)
                        {
                            finalgamefile = serverfile;
                        }
                        else
                        {
                            finalgamefile = CompareGamefiles(localfile, serverfile);
                        }
                    }
                    else
                    {
                        finalgamefile = localfile;
                    }
                }

                // Both clients start before the open, so if performGameOpen then throws on a null
                // file, closeonerror is still true and the server game is closed.
                _ServerBroadcastService.Initialize(gameidentification.GameId);
                _InfoClient.Open(gameidentification.GameId, clienttype);

                performGameOpen(gameidentification, finalgamefile, homeguest);

                // Reached only when every step succeeded, which stops the finally block from
                // closing the game.
                closeonerror = false;
            }
            finally
            {
                // Errors while closing are swallowed, so the exception that caused the close is
                // the one that propagates.
                try
                {
                    if (closeonerror)
                        _StatusService.Perform("Closing Game", () =>
                        {
                            _CurrentContext.ServerConnection.CloseGame();
                        });
                }
                catch
                {
                    // ignored
                }
            }
        }
    }
}
