/*
 * Builds searchable game lists from the local game file directory, treating each subdirectory as
 * one season. The season list is read once, from the first file of each subdirectory, and then
 * kept. Per-season results are built by SeasonParser, which reads every file in that season's
 * directory into games plus deduplicated venues, groups, tournaments and districts; they are
 * cached by season id until Clear. Both passes report text and progress through the status service
 * and reset it when they finish, even on failure.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Contracts.LocalGameFile;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;
using RENTELIO.Selderex.Server.Types.ClientService.Common;
using RENTELIO.Selderex.Types.Base;
using RENTELIO.Types.Extensions;

namespace RENTELIO.Selderex.Client.Common.Impl.LocalGameFile
{
    using Game = RENTELIO.Selderex.Server.Types.ClientService.Common.Game;


    internal class LocalGameFilesSearchService : ILocalGameFilesSearchService
    {
        private IClientConfiguration config;
        private IStatusService statusservice;

        /// <summary>
        /// Built results by season id; filled by All and replaced by Clear.
        /// </summary>
        private Dictionary<int, SearchResultStore> parsedseasons;
        /// <summary>
        /// Null until Seasons has completed once; Clear does not reset it.
        /// </summary>
        private List<IdName> seasons;

        public LocalGameFilesSearchService(IClientConfiguration config, IStatusService statusservice)
        {
            this.config = config;
            this.statusservice = statusservice;
            this.parsedseasons = new Dictionary<int, SearchResultStore>();
        }

        public IList<IdName> Seasons
        {
            get
            {
                // Unlocked fast path once loaded; the second check inside the lock keeps two first
                // callers from both scanning.
                if (this.seasons != null)
                    return this.seasons;
                // The list is published only after it has been filled completely.
                lock (this)
                {
                    if (this.seasons != null)
                        return this.seasons;
                    var list = new List<IdName>();
                    try
                    {


                        this.statusservice.SetText("Loading seasons");
                        var directories = Directory.EnumerateDirectories(this.config.GameFileDirectory).ToList();
                        // Progress runs in steps of 10 per directory: 4 directories give a range
                        // of 40, with marks at 10, 20, 30 and 40.
                        this.statusservice.InitProgress(directories.Count * 10);
                        int idx = 0;
                        foreach (var directory in directories)
                        {
                            // A directory's season is taken from its first file only; an empty
                            // directory adds no season.
                            var filename = Directory.EnumerateFiles(directory).FirstOrDefault();
                            if (filename.HasValue())
                            {
                                // A file that fails to load or lacks Season data throws out of the
                                // getter; seasons stays null, so the next read scans again.
                                var res = this.parseFileForSeasonInfo(filename);
                                list.Add(new IdName { Id = res.Item1, Name = res.Item2 });
                            }

                            idx++;
                            this.statusservice.SetProgress(idx * 10);
                        }

                        this.seasons = list;
                    }
                    finally
                    {
                        this.statusservice.ClearText();
                        this.statusservice.ClearProgress();
                    }

                }

                return this.seasons;
            }
        }

        private Tuple<int, string> parseFileForSeasonInfo(string filename)
        {
            var xDocument = new XmlDocument();
            xDocument.Load(filename);
            // The indexer gives the first child named Season, or null, in which case the next line
            // throws.
            var element = xDocument.SelectSingleNode("GameData/GameInformation")["Season"];
            var id = element.ReadAttributeInt("Id").Value;
            var name = element.ReadAttributeString("Name");
            return new Tuple<int, string>(id, name);
        }

        public void Clear()
        {
            // Only per-season results are dropped; the season list stays as first loaded.
            this.parsedseasons = new Dictionary<int, SearchResultStore>();
        }

        public SearchResultStore All(int seasonid)
        {
            // The whole parse runs inside the lock, so concurrent callers wait and each season is
            // parsed at most once between clears.
            lock (this)
            {
                if (this.parsedseasons.TryGetValue(seasonid, out var result))
                    return result;

                // A new parser per season gives it an empty store to fill.
                result = new SeasonParser(this.config.GameFileDirectorySeason(seasonid), this.statusservice).run();
                this.parsedseasons[seasonid] = result;
                return (result);
            }
        }

        internal class SeasonParser
        {
            private RENTELIO.Selderex.Client.Common.Contracts.LocalGameFile.SearchResultStore store;
            private string directory;
            private IStatusService statusservice;

            public SeasonParser(string directory, IStatusService statusservice)
            {
                this.directory = directory;
                this.statusservice = statusservice;
                this.store = new SearchResultStore
                {
                    Games = new List<Game>(),
                    Groups = new List<Group>(),
                    Venues = new List<Venue>(),
                    Tournaments = new List<Tournament>(),
                    Districts = new List<District>()
                };


            }

            public SearchResultStore run()
            {
                try
                {

                    this.statusservice.SetText("Loading season");
                    // A missing season directory gives an empty store, which All caches like any
                    // other result.
                    if (!Directory.Exists(this.directory))
                        return this.store;

                    var files = Directory.EnumerateFiles(this.directory).ToList();
                    this.statusservice.InitProgress(files.Count * 10);
                    int idx = 0;
                    // Each file advances progress by 10, matching the range set from the file
                    // count.
                    foreach (var filename in files.Where(x => x.HasValue()))
                    {
                        this.parse(filename);
                        idx++;
                        this.statusservice.SetProgress(idx * 10);
                    }

                }
                finally
                {
                    this.statusservice.ClearText();
                    this.statusservice.ClearProgress();
                }
                return this.store;
            }

            private void parse(string filename)
            {
                // A file that cannot be loaded or lacks a required element is skipped; every value
                // is read before anything is added, so a skipped file leaves no partial entries.
                try
                {
                    var xDocument = new XmlDocument();
                    xDocument.Load(filename);

                    var gameData = xDocument.SelectSingleNode("GameData");
                    // A file without ClientType counts as a Game file, as in the import parser.
                    var clientType = (RENTELIO.Base.Enums.ClientEnums.Type?)gameData.ReadAttributeInt("ClientType") ??
                                     Base.Enums.ClientEnums.Type.Game;

                    var gameInformation = xDocument.SelectSingleNode("GameData/GameInformation");

                    var venue = gameInformation["Venue"];
                    var tournament = gameInformation["Tournament"];
                    var group = gameInformation["Group"];
                    var season = gameInformation["Season"];

                    // XPath picks the first Team with the given Type attribute.
                    var homeTeam = gameInformation.SelectSingleNode("Teams/Team[@Type='Home']");
                    var guestTeam = gameInformation.SelectSingleNode("Teams/Team[@Type='Guest']");

                    // .Value throws if the read gives no number, which skips the file.
                    int sid = season.ReadAttributeInt("Id").Value;
                    string sname = season.ReadAttributeString("Name");
                    int venueid = venue.ReadAttributeInt("Id").Value;
                    string venuename = venue.ReadAttributeString("Name");
                    int groupid = group.ReadAttributeInt("Id").Value;
                    string groupname = group.ReadAttributeString("Name");
                    int tournamentid = tournament.ReadAttributeInt("Id").Value;
                    string tournamentname = tournament.ReadAttributeString("Name");
                    // No district id is read from the file; every district entry is stored with 0
                    // and told apart by name.
                    int districtid = 0;
                    var districtname = tournament.ReadAttributeString("District");


                    int gid = gameInformation.ReadAttributeInt("Id").Value;
                    int gamenumber = gameInformation.ReadAttributeInt("GameNumber").Value;
                    DateTime gamedate = gameInformation.ReadAttributeString("GameDate").ParseRENTELIODateFormat();
                    DateTime gametime = gameInformation.ReadAttributeString("GameTime").ParseRENTELIOLongTime();
                    var hometeamname = homeTeam.ReadAttributeString("Name");
                    var hometeamnameshort = homeTeam.ReadAttributeString("Shortname");
                    var guestteamname = guestTeam.ReadAttributeString("Name");
                    var guestteamnameshort = guestTeam.ReadAttributeString("Shortname");

                    // Venues, groups and tournaments are deduplicated by id, so the first file
                    // that mentions an id fixes its name, and for a group its tournament.
                    if (!this.store.Venues.Any(x => x.Id == venueid))
                        this.store.Venues.Add(new Venue { Id = venueid, Name = venuename });

                    if (!this.store.Groups.Any(x => x.Id == groupid))
                        this.store.Groups.Add(new Group { Id = groupid, Name = groupname, TournamentId = tournamentid });

                    if (!this.store.Tournaments.Any(x => x.Id == tournamentid))
                        this.store.Tournaments.Add(new Tournament
                            { Id = tournamentid, Name = tournamentname, DistrictName = districtname });

                    // A tournament without a District attribute gives a null name, which is
                    // stored once as a district of its own.
                    if (!this.store.Districts.Any(x => string.Equals(x.Name, districtname)))
                        this.store.Districts.Add(new District() { Id = districtid, Name = districtname });

                    var game = new Game();
                    game.Id = gid;
                    game.ClientType = clientType;
                    game.GroupId = groupid;
                    game.VenueId = venueid;
                    game.GameNumber = gamenumber;
                    // Date and time come from separate attributes: the date part of GameDate plus
                    // the time of day of GameTime, so a GameTime of 19:30 puts the game at 19:30
                    // on that date.
                    game.GameDateTime = gamedate.Date.Add(gametime.TimeOfDay);
                    game.HomeTeamName = hometeamname;
                    game.HomeTeamNameShort = hometeamnameshort;
                    game.GuestTeamName = guestteamname;
                    game.GuestTeamNameShort = guestteamnameshort;
                    this.store.Games.Add(game);

                }
                catch (Exception)
                {
                    //ignore
                }
            }
        }
    }
}
