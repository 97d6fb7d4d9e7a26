/*
 * Builds every path the client uses under the roaming ApplicationData folder, in
 * ObvolinIT\RENTELIOSelderex. Subclasses supply the client name, directory name and type. Each
 * directory getter creates its folder on every access, so callers can write to the returned path
 * at once. In test mode the users file, the game officials file and the game file folder get
 * "TestMode" appended, which keeps test data apart. Images, logs and output are shared by all
 * clients, while game officials and game files live under ClientDirectoryName.
 */
using System;
using System.IO;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;
using RENTELIO.Types.Enums;
using RENTELIO.Types.Extensions;
using Unity;

namespace RENTELIO.Selderex.Client.Infrastructure.Impl.Configuration
{
    public abstract class ClientConfigurationBase : IClientConfiguration
    {
        private const string ObvolinIT = "ObvolinIT";
        private const string RENTELIOSelderexBase = "RENTELIOSelderex";
        private const string Images = "Images";
        private const string Logs = "Logs";
        private const string Uploaded = "Uploaded";
        private const string Output = "Output";
        private const string GameClockEval = "GameClockEval";
        private const string TestModeAppend = "TestMode";
        private const string DebugAppend = "Debug";
        private const string GameOfficalsFile = "gameofficials";
        private const string GameOfficialsExt = "selderex";
        private const string UserFile = "users";
        private const string UserFileExt = "selderex";

        private const string LogoTournamentGroup = "TG";
        private const string LogoGame = "G";

        private const string GameFileDir = "GameFiles";
        private const string GameFileNameTemplate = "{0}_{1}." + GameOfficialsExt;

        private const string LogFileNameTemplate = "Log_{0}.txt";
        private const string LogUploadedFileNameTemplate = "Log_{0}_{1}.txt";
        private const string ReportImageNameTemplate = "{0}_{1}_{2}.png";
        private const string GameReportImageNameTemplate = "{0}_{1}.png";
        /// <summary>
        /// Filled by InjectServices after construction. Any path using TestDebugAppend throws
        /// NullReferenceException if it is still null.
        /// </summary>
        IStartupArgumentsProvider startupArgsProvider;

        public ClientConfigurationBase()
        {
        }

        /// <summary>
        /// Unity calls [InjectionMethod] methods after the constructor when it builds the object.
        /// </summary>
        [InjectionMethod]
        public void InjectServices(IStartupArgumentsProvider startupArgsProvider)
        {
            this.startupArgsProvider = startupArgsProvider;
        }

        public abstract string ApplicationName { get; }
        public abstract string GetClientName(GameEnums.HomeGuest? homeguest = null);
        public abstract string GetClientName(ClientEnums.Type type);
        public abstract string ClientDirectoryName { get; }
        public abstract bool TeamSpecific { get; }
        public abstract ClientEnums.Type GetClientType(GameEnums.HomeGuest? homeguest);

        /// <summary>
        /// Adds "TestMode" when started in test mode, so test data is kept in separate files, for
        /// example userstestmode… becomes usersTestMode.selderex. DebugAppend is never added.
        /// </summary>
        string TestDebugAppend
        {
            get
            {
                string tmp = string.Empty;
                if (startupArgsProvider.IsTestMode)
                    tmp += TestModeAppend;

                return tmp;
            }
        }

        /// <summary>
        /// Directory.CreateDirectory also creates missing parent folders, so one call builds the
        /// whole chain.
        /// </summary>
        string GetOrCreateDir(params String[] paths)
        {
            var ret = Path.Combine(paths);
            if (!Directory.Exists(ret))
                Directory.CreateDirectory(ret);
            return ret;
        }

        string BaseDir
        {
            get
            {
                // Only combines the parts; the folder itself is created by GetOrCreateDir.
                return Path.Combine(
                  Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                      ObvolinIT,
                      RENTELIOSelderexBase);
            }
        }

        /// <summary>
        /// All three ask GetClientType with Home, so the answer depends on how the subclass maps
        /// Home.
        /// </summary>
        public bool IsGameClient { get { return GetClientType(GameEnums.HomeGuest.Home) == ClientEnums.Type.Game; } }
        public bool IsFaceOffClient { get { return GetClientType(GameEnums.HomeGuest.Home) == ClientEnums.Type.FaceOff; } }
        public bool IsAdminToolClient { get { return GetClientType(GameEnums.HomeGuest.Home) == ClientEnums.Type.AdminTool; } }
        public string UsersFileName
        {
            get
            {

                // The users file sits in the base folder and is shared by every client type.
                var dir = GetOrCreateDir(BaseDir);

                // Gives users.selderex normally and usersTestMode.selderex in test mode.
                var filename = string.Format("{0}{1}.{2}", UserFile, TestDebugAppend, UserFileExt);
                return Path.Combine(dir, filename);
            }
        }

        public string GameOfficialsFileName
        {
            get
            {
                var dir = GetOrCreateDir(BaseDir, ClientDirectoryName);
                var filename = string.Format("{0}{1}.{2}", GameOfficalsFile, TestDebugAppend, GameOfficialsExt);
                return Path.Combine(dir, filename);
            }
        }

        /// <summary>
        /// Gives ...\&lt;ClientDirectoryName&gt;\GameFiles, or GameFilesTestMode in test mode.
        /// </summary>
        public string GameFileDirectory { get { return GetOrCreateDir(BaseDir, ClientDirectoryName, string.Format("{0}{1}", GameFileDir, TestDebugAppend)); } }
        /// <summary>
        /// GameFileDirectory is already a rooted path, and Path.Combine drops the parts before a
        /// rooted one. Season 3 therefore gives ...\GameFiles\3.
        /// </summary>
        public string GameFileDirectorySeason(int seasonid) { return GetOrCreateDir(BaseDir, ClientDirectoryName, GameFileDirectory, seasonid.ToString()); }
        public string GameFileName(int seasonid, int gamenumber, GameEnums.HomeGuest? homeguest)
        {
            // Example: game 12 for a client named "Home" gives 12_Home.selderex inside the season
            // folder.
            var filename = string.Format(GameFileNameTemplate, gamenumber, GetClientName(homeguest));
            return Path.Combine(GameFileDirectorySeason(seasonid), filename);
        }
        public string GameFileName(int seasonid, int gamenumber, ClientEnums.Type type)
        {
            // Same layout as the overload above, but the client name comes from the client type.
            var filename = string.Format(GameFileNameTemplate, gamenumber, GetClientName(type));
            return Path.Combine(GameFileDirectorySeason(seasonid), filename);
        }

        public string TournamentLogoFileName(int tgId, ReportEnums.ReportLogoType logotype)
        {
            // tgId 5 gives TG_5_ followed by the ReportLogoType member name and .png.
            var filename = string.Format(ReportImageNameTemplate, LogoTournamentGroup, tgId, logotype.ToString());
            return Path.Combine(ImageDirectory, filename);
        }

        public string LogFileName()
        {
            // The name depends only on ClientDirectoryName, so every run of a client writes to the
            // same log file name.
            var filename = string.Format(LogFileNameTemplate, ClientDirectoryName);
            return Path.Combine(LogDirectory, filename);
        }

        public string LogFileUploaded(DateTime now)
        {
            // The formatted time is added after the client name, giving each upload its own name
            // apart from the live log.
            var filename = string.Format(LogUploadedFileNameTemplate, ClientDirectoryName, now.ToRENTELIOFileNameFormat());
            return Path.Combine(LogUploadedDirectory, filename);
        }

        public string GameLogoFileName(int clubId)
        {
            // Club 42 gives G_42.png in the shared image folder.
            var filename = string.Format(GameReportImageNameTemplate, LogoGame, clubId);
            return Path.Combine(ImageDirectory, filename);
        }

        public string ImageDirectory { get { return GetOrCreateDir(BaseDir, Images); } }
        public string LogDirectory { get { return GetOrCreateDir(BaseDir, Logs); } }
        /// <summary>
        /// Nested under Logs, so the live log and its uploaded copies stay in separate folders.
        /// </summary>
        public string LogUploadedDirectory { get { return GetOrCreateDir(BaseDir, Logs, Uploaded); } }
        public string OutputDirectory { get { return GetOrCreateDir(BaseDir, Output); } }
        public string GameClockEvalDirectory { get { return GetOrCreateDir(BaseDir, Output, GameClockEval); } }
    }
}
