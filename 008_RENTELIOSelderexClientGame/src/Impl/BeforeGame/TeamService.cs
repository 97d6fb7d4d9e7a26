/*
 * Manages one side's roster for a game: it reads that side's players from the local game file,
 * lets callers assign, move, renumber, suspend and tag them, and writes changes through
 * LocalGameFileWriter before publishing events on the event aggregator. IsHomeTeam picks the home
 * or guest team for every lookup. Almost every read goes through GetAllPlayers, which builds a
 * fresh, sorted list from the current team on each call. ValidateSave decides SetupValid, which is
 * set after init and refreshed after most writes. Server preliminary-roster diffs are gathered by
 * GetPreliminaryTeamRoster and applied later in one pass by AcceptTeamPreliminaryRosterDiff.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using RENTELIO.Types.Infrastructure.Messages;
using System.Xml.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Game.Types;
using RENTELIO.Selderex.Client.Game.Contracts;
using RENTELIO.Selderex.Client.Game.Events;
using RENTELIO.Selderex.Server.Types.ClientService.Game;
using RENTELIO.Types.Base;
using RENTELIO.Statistics.SingleGame.Game.Domain;
using RENTELIO.Selderex.Client.Game.Impl.BeforeGame;
using Unity;

namespace RENTELIO.Selderex.Client.Game.Impl.BeforeGame
{
    /// <summary>
    /// Home and guest sides both use this class; IsHomeTeam decides which side of
    /// LocalGameFile.Game each member reads and writes, and which of the two tag caches is used.
    /// </summary>
    public class TeamService : GameImplementationBase, ITeamService
    {
        /// <summary>
        /// Must hold its final value before performInit runs, since init reads the current team
        /// through it.
        /// </summary>
        public bool IsHomeTeam { get; protected set; }

        /// <summary>
        /// Per-side tag caches. Each stays null until GetAvailableTags loads it from the server,
        /// and stays null when the server is unavailable.
        /// </summary>
        private List<Tag> HomeClubTags;
        private List<Tag> GuestClubTags;

        /// <summary>
        /// Can be null, so GetAllPlayers and GetAvailableTags test it before use.
        /// </summary>
        List<Tag> CurrentClubTags
        {
            get { return IsHomeTeam ? HomeClubTags : GuestClubTags; }
        }

        /// <summary>
        /// Read live from the game file on each access, so later file changes are visible here.
        /// </summary>
        RENTELIO.Statistics.SingleGame.Game.Domain.Team _CurrentTeam => IsHomeTeam ? LocalGameFile.Game.HomeTeam : LocalGameFile.Game.GuestTeam;

        /// <summary>
        /// Resolves the opposite side's service from the container on each access; used to detect a
        /// player who is assigned on both teams.
        /// </summary>
        ITeamService _OtherTeamService => IsHomeTeam ? _Container.Resolve<IGuestTeamService>() : _Container.Resolve<IHomeTeamService>();

        /// <summary>
        /// Pending preliminary-roster diffs. GetPreliminaryTeamRoster fills them and
        /// AcceptTeamPreliminaryRosterDiff consumes them and resets them to empty. They start
        /// empty, so HasPreliminaryDiffs is false until a fetch finds changes.
        /// </summary>
        List<ChangedRosterPlayer> PreliminaryRosterPlayerDiffs { get; set; } = new();
        List<ChangedRosterOfficial> PreliminaryRosterOfficialDiffs { get; set; } = new();

        public TeamService()
        {


        }


        /// <summary>
        /// Captures Team once from the domain team, fetches preliminary diffs when pre-registration
        /// is enabled, then sets SetupValid. The other-team check is skipped here, so a player
        /// shared with the other side does not affect the initial flag.
        /// </summary>
        protected override void performInit()
        {
            // Get current team
            Team = _CurrentTeam.Translate();

            // GetPreliminaryTeamRoster reads Team.IsHome, so Team has to be assigned first, as it
            // is on the line above.
            if (LocalGameFile.Game.Setup.Roster.AllowRosterPreRegistration)
            {
                // Get preliminary roster
                this.GetPreliminaryTeamRoster();
            }

            // Check setup valid
            var er = ValidateSave(GetAllPlayers(), CurrentJerseyColorCode, false);
            var valid = (!er.HasMessages) && (!er.HasError);
            // Passes false, so no BeforeGameValidChangedEvent is published during init; the later
            // callers pass true.
            setSetupValid(valid, false);
        }

        /// <summary>
        /// Code and Name are both set to the enum's name; for example, Position.GK gives Code "GK"
        /// and Name "GK".
        /// </summary>
        Position getPosition(PlayerEnums.Position position)
        {
            return new Position { Code = position.ToString(), Name = position.ToString(), Enum = position };
        }

        /// <summary>
        /// Used as the team key for every file write and for most published events.
        /// </summary>
        public int TeamId
        {
            get
            {
                return _CurrentTeam.Id;
            }
        }

        /// <summary>
        /// Set once in performInit and never refreshed, unlike the live properties that read
        /// _CurrentTeam.
        /// </summary>
        public RENTELIO.Selderex.Client.Common.CommonTypes.Team Team { get; private set; }

        public string TeamShortName
        {
            get
            {
                return _CurrentTeam.Shortname;
            }
        }



        /// <summary>
        /// Sorts players by jersey number and numbers the GK and Extra lines separately in that
        /// order. It also replaces each player's tag with a copy of the matching club tag.
        /// </summary>
        public List<PlayerDTO> GetAllPlayers()
        {
            var rval = _CurrentTeam.Players.Select(x => x.TranslatePlayer()).OrderBy(x => x.JerseyNumber).ToList();

            // Each counter starts at 1. For example, players with jerseys 1 (GK), 12 (Extra) and
            // 30 (GK) get LineSort 1, 1 and 2. Players on other lines get null.
            var gkSort = 1;
            var extraSort = 1;

            rval.ForEach(x =>
            {
                x.LineSort = x.Line == PlayerEnums.Line.GK ? gkSort++ :
                    x.Line == PlayerEnums.Line.Extra ? extraSort++ : (int?)null;
            });


            // Get tags
            if(CurrentClubTags == null)
                 {
                        // With no cached tags this forces a server load. If the server is
                        // unavailable the result is empty and the cache stays null, so the next
                        // call tries again.
                        var tags = GetAvailableTags(true).ToList();

                       // update tags
                       rval.ForEach(x =>
                       {
                           // When no tags were loaded, players keep their own tags. Otherwise each
                           // tagged player's id must match exactly one club tag, or Single throws.
                           if (x.PlayerTag != null && tags.Any())
                               x.PlayerTag = tags.Single(t => t.TagId.Equals(x.PlayerTag.TagId)).Copy();
                       });
                  }
            else
                {

                    // update tags
                rval.ForEach(x =>
                {
                // The cache exists here, so every tagged player's id must match exactly one cached
                // tag for Single to succeed.
                if (x.PlayerTag != null)
                    x.PlayerTag = CurrentClubTags.Single(t => t.TagId.Equals(x.PlayerTag.TagId)).Copy();
                });
                }
            return rval;
        }

        /// <summary>
        /// A player qualifies if suspended, or if AccumulatedPenalties is non-null and holds at
        /// least one entry.
        /// </summary>
        public List<PlayerDTO> GetPlayersWithSuspensionOrAccumulations()
        {
            return GetAllPlayers().Where(x => x.Suspended || (x.AccumulatedPenalties != null && x.AccumulatedPenalties.Any())).ToList();
        }


        /// <summary>
        /// The other side's service calls this with onlyAssigned true in
        /// checkAnyPlayerExistInOtherTeam, to find players assigned on both teams.
        /// </summary>
        public IList<int> GetAllPlayerIds(bool onlyAssigned)
        {
            var rval = GetAllPlayers();

            if (onlyAssigned)
                rval = rval.Where(x => x.IsAssigned).ToList();

            return rval.Select(x => x.Id).ToList();
        }


        /// <summary>
        /// Selects by in-game position only, so a player on the GK line with no position is not
        /// returned.
        /// </summary>
        public List<PlayerDTO> GetAllGK()
        {
            return GetAllPlayers().Where(x => x.PositionInGame != null && x.PositionInGame.Enum == PlayerEnums.Position.GK).ToList();
        }

        /// <summary>
        /// Returns null when no player is positioned EG; SingleOrDefault throws if two are.
        /// </summary>
        public PlayerDTO GetEG()
        {
            return GetAllPlayers().SingleOrDefault(x => x.PositionInGame != null && x.PositionInGame.Enum == PlayerEnums.Position.EG);
        }

        public PlayerDTO GetPlayer(int playerid)
        {
            return GetAllPlayers().SingleOrDefault(x => x.Id == playerid);
        }


        /// <summary>
        /// Only assigned players are searched, so an unassigned player with the same number is
        /// ignored. No match throws MessageException; two assigned matches make SingleOrDefault
        /// throw.
        /// </summary>
        public PlayerDTO GetAssignedPlayerByJersey(int jerseynumber)
        {
            var rval = GetAllPlayers().Where(p => p.IsAssigned).SingleOrDefault(x => x.JerseyNumber == jerseynumber);

            if (rval == null)
                throw new MessageException(String.Format("Player with jerseynumber {0} not found.", jerseynumber));

            return rval;
        }


        public List<PlayerDTO> GetAvailablePlayers(RENTELIO.Selderex.Client.Game.Types.SearchCriteriaPlayer sc)
        {
            // Local ids filter out server players already on this team, so only genuinely new
            // players are translated and numbered.
            var allPlayers = GetAllPlayers();
            // A team with no players starts from the default. maxJersey is passed by ref, so each
            // translated player sees the value left by the one before it.
            var maxJersey = allPlayers.Select(x => x.JerseyNumber).DefaultIfEmpty().Max();

            // OrderBy buffers its whole input before sorting, so Translate runs in the server's
            // order. The sort by last name, first name and jersey comes afterwards.
            return ServerFunctions.GetAvailablePlayers(sc.Translate()).Where(x => !allPlayers.Select(y => y.Id).Contains(x.Id)).Select(x => x.Translate(ref maxJersey)).OrderBy(x => x.Lastname).ThenBy(x => x.Firstname).ThenBy(x => x.JerseyNumber).ToList();
        }

        /// <summary>
        /// Returns the cached tags for this side. It reloads from the server when the cache is null
        /// or when updatefromserver is true.
        /// </summary>
        public List<Tag> GetAvailableTags(bool updatefromserver)
        {
            if (CurrentClubTags == null | updatefromserver)
            {
                var tournamentTeamId = _CurrentTeam.TournamentTeamId;
                // When the server is unavailable this returns a new empty list and does not touch
                // the cache, so even a previously cached list is not returned.
                if (!ServerFunctions.IsAvailable)
                {
                    return new List<Tag>();
                }
                if (IsHomeTeam)
                    HomeClubTags = ServerFunctions.GetAvailableClubTags(tournamentTeamId).Select(x => x.Translate()).ToList();
                else
                    GuestClubTags = ServerFunctions.GetAvailableClubTags(tournamentTeamId).Select(x => x.Translate()).ToList();

            }
            // Returns the cached list itself, so a caller that changes it changes the cache.
            return CurrentClubTags;
        }





        /// <summary>
        /// Numbers above 99 are errors. A clash with another assigned player is an error for a new
        /// player and only a warning otherwise. Recorded events add a warning. The player's own
        /// entry is skipped by id, so keeping the same number never clashes.
        /// </summary>
        public ExecutionResult ValidateChangeJersey(PlayerDTO player, int newJersey, bool isNewPlayer)
        {
            var rval = new ExecutionResult();

            if (newJersey > 99) rval.AddError(String.Format("Invalid jerseyno. ({0}). Max is 99.", newJersey));

            if (GetAllPlayers().Any(x => x.Id != player.Id && x.JerseyNumber == newJersey && x.IsAssigned))
            {
                if (isNewPlayer)
                    rval.AddError(String.Format("Jerseynumber {0} is already assigned to another player.", newJersey));
                else
                    rval.AddWarning(String.Format("Jerseynumber {0} is already assigned to another player.", newJersey));
            }

            // check if player has registred events.
            if (LocalGameFile.Game.Helper.Event.PlayerHasEvents(player.Id))
            {
                rval.AddWarning("Player has events registred");
            }

            return rval;
        }



        /// <summary>
        /// Runs no checks of its own; ValidateChangeJersey is the separate check. It sets the
        /// number, writes it, revalidates and then fires the setup-valid and jersey events.
        /// </summary>
        public void ChangeJersey(PlayerDTO player, int newJersey)
        {
            player.JerseyNumber = newJersey;
            LocalGameFileWriter.WriteJerseyChanged(player, TeamId);

            // The roster is read again after the write, so validation sees the new number.
            var er = ValidateSave(GetAllPlayers(), CurrentJerseyColorCode, false);
            var valid = (!er.HasMessages) && (!er.HasError);
            setSetupValid(valid, true);
            fireJerseyChangedEvent(player, newJersey);
        }

        /// <summary>
        /// Writes only players whose number actually changes. An id that is not on the roster makes
        /// Single throw. Unlike ChangeJersey, this neither revalidates nor fires events.
        /// </summary>
        public void ChangeJerseys(List<(int playerId, int newJersey)> players)
        {
            var allPlayers = GetAllPlayers();
            foreach (var updatedPlayer in players)
            {
                var player = allPlayers.Single(d => d.Id == updatedPlayer.playerId);
                if (player.JerseyNumber != updatedPlayer.newJersey)
                {
                    player.JerseyNumber = updatedPlayer.newJersey;
                    LocalGameFileWriter.WriteJerseyChanged(player, TeamId);
                }
            }
        }

        /// <summary>
        /// Writes the flag, then refreshes SetupValid and fires the setup-valid event.
        /// </summary>
        public void ChangeSuspended(PlayerDTO player, bool isSuspended)
        {
            player.Suspended = isSuspended;
            LocalGameFileWriter.WriteSuspendedChanged(player, TeamId);

            var er = ValidateSave(GetAllPlayers(), CurrentJerseyColorCode, false);
            var valid = (!er.HasMessages) && (!er.HasError);
            setSetupValid(valid, true);
        }


        /// <summary>
        /// Counts only assigned players, and does not exclude the player being checked.
        /// </summary>
        bool jerseyIsTaken(int jerseynumber)
        {
            return GetAllPlayers().Any(x => x.JerseyNumber == jerseynumber && x.IsAssigned);
        }

        /// <summary>
        /// Because the lookup includes the player itself, an assigned player on this roster always
        /// finds its own number taken.
        /// </summary>
        public bool JerseyIsTaken(PlayerDTO player)
        {
            return jerseyIsTaken(player.JerseyNumber);
        }

        /// <summary>
        /// Rejects a number held by an assigned player, fetches the player's stats from the server
        /// and writes the add. Only after that does it set the DTO's number and fire
        /// PlayerAddedEvent.
        /// </summary>
        public void AddPlayer(PlayerDTO player, int jerseyNumber)
        {
            if (jerseyIsTaken(jerseyNumber))
                throw new MessageException(String.Format("Jerseynumber {0} is already assigned to another player.", jerseyNumber));

            XElement stats = GetStatsForPlayer(player.Id);

            LocalGameFileWriter.WriteAddPlayer(player, jerseyNumber, TeamId, stats);
            player.JerseyNumber = jerseyNumber;
            firePlayerAddedEvent(player);
        }

        public bool PlayerHasFutureEvents(int plrid, int timeinperiod, int periodno)
        {
            return _CurrentTeam.Helper.Event.PlayerHasFutureEvents(plrid, timeinperiod, periodno);
        }

        /// <summary>
        /// Throws on the first rule that fails. A non-Extra line needs a position, EG needs
        /// AllowEG, and numbers above 99 are refused. An assigned player passes only if it is
        /// currently on the Extra line.
        /// </summary>
        void validateAssign(PlayerDTO player, PlayerEnums.Line line, PlayerEnums.Position? position)
        {
            if (line != PlayerEnums.Line.Extra && !position.HasValue) throw new ArgumentNullException("Position on non-extra line cannot be null");

            // Compares the nullable value, so a null position never matches EG.
            if (position == PlayerEnums.Position.EG && !AllowEG) throw new MessageException("EG is not allowed in game");

            if (player.JerseyNumber > 99) throw new MessageException(String.Format("Invalid jerseyno. ({0}). Max is 99.", player.JerseyNumber));

            if (player.Line != PlayerEnums.Line.Extra && player.IsAssigned) throw new MessageException(String.Format("Player {0} is already assigned.", player.JerseyNumber));
        }

        /// <summary>
        /// Changes the DTO in memory only; nothing is written or published. A null position leaves
        /// the player's existing PositionInGame unchanged.
        /// </summary>
        public PlayerDTO AssignPlayer(PlayerDTO player, PlayerEnums.Line line, PlayerEnums.Position? position, int? sort)
        {
            this.validateAssign(player, line, position);

            player.Line = line;

            if (position.HasValue)
                player.PositionInGame = getPosition(position.Value);
            player.LineSort = sort;

            return player;
        }

        /// <summary>
        /// Runs no validation. It always clears position, captaincy and the starting flag before
        /// applying the new line, and works in memory only.
        /// </summary>
        public PlayerDTO MovePlayer(PlayerDTO player, PlayerEnums.Line newline, PlayerEnums.Position? position, int? sort = null)
        {
            player.PositionInGame = null;
            player.Line = newline;
            player.LineSort = sort;
            player.Captain = null;
            player.Starting = false;
            if (position.HasValue)
                player.PositionInGame = new Position { Code = position.ToString(), Name = position.ToString(), Enum = position.Value };

            return player;
        }

        void validateDeAssign(PlayerDTO player)
        {
            // check if player has registred events.
            if (LocalGameFile.Game.Helper.Event.PlayerHasEvents(player.Id))
            {
                throw new MessageException(String.Format("Player {0} has registered events", player.JerseyNumber));
            }

        }

        /// <summary>
        /// Null is ignored. A player with recorded events makes validateDeAssign throw before
        /// anything is cleared. Clearing happens in memory only.
        /// </summary>
        public void DeAssignPlayer(PlayerDTO player)
        {
            if (player == null) return;

            this.validateDeAssign(player);

            player.PositionInGame = null;
            player.Line = null;
            player.LineSort = null;
            player.Captain = null;
            player.Starting = false;
        }

        /// <summary>
        /// Only players who hold an in-game position other than GK or EG may get a captain type.
        /// </summary>
        bool canSetCaptain(PlayerDTO player)
        {
            if (player == null || player.PositionInGame == null) // player not in game
                return false;

            if (player.PositionInGame.Enum == PlayerEnums.Position.GK || player.PositionInGame.Enum == PlayerEnums.Position.EG) // Not on GK or EG
                return false;
                       
            return true;
        }


        /// <summary>
        /// Ineligible players are returned unchanged without error. Passing null clears the type.
        /// CanAssignCaptain and CanAssignAssistant are not consulted here.
        /// </summary>
        public PlayerDTO SetCaptain(PlayerDTO player, PlayerEnums.CaptainType? type)
        {
            if (!canSetCaptain(player))
                return player;

            player.Captain = type;
            
            return player;
        }


        /// <summary>
        /// isStarting is not used. Any player needs a position, and an assigned GK may change only
        /// while the game status is below InProgress, compared by integer value.
        /// </summary>
        void checkSetStarting(PlayerDTO player, bool isStarting)
        {
            if (player.PositionInGame == null) 
                throw new MessageException("Player must have an assigned position");

            // Check if goalkeeper and game is not allready started
            if (player.IsAssignedGK && (int)_Container.Resolve<IGameStatusService>().CurrentGameStatus >= (int)GameEnums.GameStatus.InProgress)
                throw new MessageException("Game is started. Not Allowed.");

        }

        public PlayerDTO SetStarting(PlayerDTO player, bool isStarting)
        {
            this.checkSetStarting(player, isStarting);
            player.Starting = isStarting;
            return player;          
        }

        /// <summary>
        /// Moves the starting flag from the current starting GK to gkId and writes both players in
        /// one lineup write. Single throws if gkId is unknown, or if not exactly one assigned GK is
        /// currently starting.
        /// </summary>
        public void SetStartingGK(int gkId)
        {
            var allPlayers = GetAllPlayers();

            var newGK = allPlayers.Single(x => x.Id == gkId);

            // if allready starting then do nothing
            if (newGK.Starting)
                return;

            var oldGK = allPlayers.Single(x => x.IsAssignedGK && x.Starting);

            newGK.Starting = true;
            oldGK.Starting = false;

            var savelist = new List<PlayerDTO> { newGK, oldGK };

            // The current jersey color is passed through, so the stored color is kept.
            LocalGameFileWriter.WriteLineUp(savelist, CurrentJerseyColorCode, TeamId);


            fireRebindLineUpEvent();
        }

        /// <summary>
        /// Lists the game's setup colors as code/name pairs, sorted by name.
        /// </summary>
        public List<CodeName> JerseyColors()
        {
            return LocalGameFile.Game.Setup.Colors.Select(x => new CodeName { Code = x.Code, Name = x.Name }).OrderBy(x => x.Name).ToList();
        }

        public string CurrentJerseyColorCode
        {
            get
            {
                return _CurrentTeam.JerseyColor;
            }
        }

        /// <summary>
        /// True while no player holds Captain.
        /// </summary>
        public bool CanAssignCaptain
        {
            get { return GetAllPlayers().Count(x => x.Captain == PlayerEnums.CaptainType.Captain) < 1; }
        }

        /// <summary>
        /// Allows up to two Assistants; with two already set it returns false.
        /// </summary>
        public bool CanAssignAssistant
        {
            get { return GetAllPlayers().Count(x => x.Captain == PlayerEnums.CaptainType.Assistant) < 2; }
        }

        /// <summary>
        /// Returns true for every player.
        /// </summary>
        public bool CanAssignStarting(PlayerDTO plr)
        {
            return true;
        }

        public bool SetupValid { get; private set; }



        /// <summary>
        /// Stores the flag and publishes BeforeGameValidChangedEvent only when fireEvent is true.
        /// </summary>
        void setSetupValid(bool valid, bool fireEvent)
        {
            SetupValid = valid;
            if (fireEvent)
                fireSetupValidChangedEvent();
        }

        /// <summary>
        /// Reports only the first player in savelist who is assigned here and is also among the
        /// other side's assigned ids.
        /// </summary>
        void checkAnyPlayerExistInOtherTeam(List<PlayerDTO> savelist, ExecutionResult er)
        {
            var assignedInOtherTeam = _OtherTeamService.GetAllPlayerIds(true);
            var isAssignedFirst = savelist.FirstOrDefault(x => x.IsAssigned && assignedInOtherTeam.Contains(x.Id));

            if (isAssignedFirst != null)
                er.AddError("{0} is already playing in {1}", isAssignedFirst.DisplayName, _OtherTeamService.Team.Name);
        }


        /// <summary>
        /// Before the game is InProgress most rules give warnings; from InProgress on they give
        /// errors. The Extra-position rule is always an error. Each Roster flag turns on its own
        /// mandatory check.
        /// </summary>
        public ExecutionResult ValidateSave(List<PlayerDTO> savelist, string jerseyCode, bool validateOtherTeam = true)
        {
            Severity goalkeeperSeverity = _Container.Resolve<IGameStatusService>().CurrentGameStatus < GameEnums.GameStatus.InProgress ? Severity.Warning : Severity.Error;

            var rval = new ExecutionResult();

            var players = savelist;

            // A starting player positioned either GK or EG satisfies this rule.
            if (LocalGameFile.Game.Setup.Roster.IsStaringGKMandatory && !players.Any(x => (x.PositionInGame != null && (x.PositionInGame.Enum == PlayerEnums.Position.GK || x.PositionInGame.Enum == PlayerEnums.Position.EG)) && x.Starting))
                rval.AddSeverity(goalkeeperSeverity, "At least one Goalkeeper must be starting");

            if (LocalGameFile.Game.Setup.Roster.IsCaptainMandatory && !players.Any(x => x.Captain == PlayerEnums.CaptainType.Captain))
                rval.AddSeverity(goalkeeperSeverity, "At least one Captain is required");

            if (LocalGameFile.Game.Setup.Roster.IsAssistantCptMandatory && !players.Any(x => x.Captain == PlayerEnums.CaptainType.Assistant))
                rval.AddSeverity(goalkeeperSeverity, "At least one Assisting Captain is required");

            if (jerseyCode.IsNullOrEmpty())
                rval.AddSeverity(goalkeeperSeverity, "You must select a Jersey Color");

            if (validateOtherTeam)
                checkAnyPlayerExistInOtherTeam(savelist, rval);

            if (players.Any(x => x.Line == PlayerEnums.Line.Extra && x.PositionInGame == null))
                rval.AddError("All extra players must have an assigned position");

            // Finds the first assigned player who shares a number with another assigned player.
            // For example, two assigned players both wearing 7 produce one message naming 7.
            var playerWithDublicateJerseys = players.FirstOrDefault(x => x.IsAssignedPlayer && players.Any(y => y.Id != x.Id && y.JerseyNumber == x.JerseyNumber && y.IsAssignedPlayer));

            if (playerWithDublicateJerseys != null)
                rval.AddSeverity(goalkeeperSeverity, "Two players have the same jersey number ({0})", playerWithDublicateJerseys.JerseyNumber);

            return rval;
        }

        /// <summary>
        /// Warns only when automatic time-on-ice is on, club tags exist, and some assigned player
        /// has no tag.
        /// </summary>
        public ExecutionResult ValidateTags(List<PlayerDTO> savelist)
        {
            var rval = new ExecutionResult();

            if (LocalGameFile.Game.Setup.TimeOnIce.Auto)
            {
                if(CurrentClubTags.Any())
                     {
                        if (savelist.Any(p => p.IsAssigned && p.PlayerTag == null))
                            rval.AddSeverity(Severity.Warning, "There are assigned players without tags");
                     }
            }


            return rval;
        }


        /// <summary>
        /// Writes only the players that differ from the stored roster. It skips everything when
        /// nothing differs and the jersey color is unchanged.
        /// </summary>
        public void Save(List<PlayerDTO> savelist, string jerseyCode)
        {
            var currentlist = GetAllPlayers();

            // Every id in savelist must exist in the current roster, or getDiffs throws.
            var realsavelist = getDiffs(savelist, currentlist);

            if (realsavelist.Count == 0 && jerseyCode == CurrentJerseyColorCode)
                return;

            // validate before saving changes (in case something wrong on client)
            var er = ValidateSave(savelist, jerseyCode, true);
            var valid = (!er.HasMessages) && (!er.HasError);
            setSetupValid(valid, true);

            // The lineup is written whether or not validation passed; the result only feeds
            // SetupValid. A color-only change is saved here with an empty player list.
            LocalGameFileWriter.WriteLineUp(realsavelist, jerseyCode, TeamId);
            firePlayerSetupChangedEvent();
        }


        /// <summary>
        /// Compares each incoming DTO with the stored player of the same id (null if absent)
        /// through HasDifferentTag and writes only those that differ. No events fire and SetupValid
        /// is not changed.
        /// </summary>
        public void SavePlayerTags(List<PlayerDTO> playerdtolist)
        {
            var orginalplayers = GetAllPlayers();

            var savelist = playerdtolist.Where(x => x.HasDifferentTag(orginalplayers.SingleOrDefault(op => op.Id == x.Id)));

            // savelist is a deferred query, so Count and the later ToList each run the comparisons
            // again.
            if (savelist.Count() == 0)
                return; // nothing to save

            // identify changes and write them to file
            LocalGameFileWriter.WritePlayerTags(savelist.ToList(), _CurrentTeam.Id);
        }


        /// <summary>
        /// A player with no current position passes every check. GK or EG players may not move. The
        /// GK line holds at most two players. EG needs AllowEG and no existing EG. On other lines a
        /// position already held on that line is refused.
        /// </summary>
        void validateMovePlayer(PlayerDTO plr, PlayerEnums.Line line, PlayerEnums.Position pos)
        {
            if (plr.PositionInGame == null)
                return;

            if (plr.PositionInGame.Enum == PlayerEnums.Position.EG || plr.PositionInGame.Enum == PlayerEnums.Position.GK)
            {
                throw new MessageException("It is not allowed to move a Goal Keeper");
            }

            var assignedPlayers = GetAllPlayers();
            if (line == PlayerEnums.Line.GK)
            {
                // Counts players currently on the GK line; with two already there, a further move
                // to that line throws.
                if (assignedPlayers.Count(x => x.Line == PlayerEnums.Line.GK) >= 2) throw new MessageException("No position available");
            }
            else if (line == PlayerEnums.Line.Extra)
            {
                if (pos == PlayerEnums.Position.EG && !AllowEG)
                {
                    throw new MessageException("EG is not allowed");
                }
                else if (pos == PlayerEnums.Position.EG)
                {
                    if (assignedPlayers.Any(x => x.PositionInGame?.Enum == PlayerEnums.Position.EG)) throw new MessageException("Position is already assigned");
                }
            }
            else if (assignedPlayers.Any(x => x.Line == line && x.PositionInGame.Enum == pos))
            {
                throw new MessageException("Position is already assigned");
            }
        }

        /// <summary>
        /// Does nothing when the line and position already match. Otherwise it validates, sets line
        /// and position, writes just this player with the current color and fires
        /// PlayerSetupChangedEvent. LineSort, captaincy and the starting flag are left unchanged.
        /// </summary>
        public void MovePlayerNEW(PlayerDTO plr, PlayerEnums.Line line, PlayerEnums.Position pos)
        {
            if (plr.Line == line && plr.PositionInGame != null && plr.PositionInGame.Enum == pos)
                return; // nothing changed

            // validate move
            validateMovePlayer(plr, line, pos);

            plr.Line = line;
            plr.PositionInGame = getPosition(pos);

            var savelist = new List<PlayerDTO>();
            savelist.Add(plr);
            LocalGameFileWriter.WriteLineUp(savelist, CurrentJerseyColorCode, TeamId);

            firePlayerSetupChangedEvent();
        }

        /// <summary>
        /// These limits are read live from the game setup on each access.
        /// </summary>
        public int AllowedPlayers
        {
            get { return LocalGameFile.Game.Setup.Roster.AllowedPlayers; }
        }

        public int AllowedGoalies
        {
            get { return LocalGameFile.Game.Setup.Roster.AllowedGoalkeepers; }
        }

        public bool AllowEG
        {
            get { return LocalGameFile.Game.Setup.Roster.AllowEG; }
        }

        #region Events



        /// <summary>
        /// Each fire method fetches its event from the aggregator and publishes a new payload.
        /// </summary>
        void firePlayerAddedEvent(PlayerDTO player)
        {
            var e = _EventAggregator.GetEvent<PlayerAddedEvent>();
            e.Publish(new PlayerAddedEvent { TeamId = TeamId, Player = player });
        }

        /// <summary>
        /// This payload carries no TeamId, unlike the added, jersey, setup and rebind events.
        /// </summary>
        void firePlayerAssigendEvent(PlayerDTO player)
        {
            var e = _EventAggregator.GetEvent<PlayerAssignedEvent>();
            e.Publish(new PlayerAssignedEvent { Player = player });
        }

        void fireJerseyChangedEvent(int playerId, int jersey)
        {
            var e = _EventAggregator.GetEvent<PlayerJerseyChangedEvent >();
            e.Publish(new PlayerJerseyChangedEvent { TeamId = TeamId, PlayerId = playerId, Jersey = jersey });
        }

        /// <summary>
        /// Convenience overload that forwards the player's id.
        /// </summary>
        void fireJerseyChangedEvent(PlayerDTO player, int jersey)
        {
            fireJerseyChangedEvent(player.Id, jersey);
        }

        void firePlayerSetupChangedEvent()
        {
            var e = _EventAggregator.GetEvent<PlayerSetupChangedEvent>();
            e.Publish(new PlayerSetupChangedEvent { TeamId = TeamId });
        }

        void fireRebindLineUpEvent()
        {
            var e = _EventAggregator.GetEvent<RebindLineUpEvent>();
            e.Publish(new RebindLineUpEvent { TeamId = TeamId });
        }

        void fireSetupValidChangedEvent()
        {
            // Published without any team information.
            _EventAggregator.GetEvent<BeforeGameValidChangedEvent>().Publish(new BeforeGameValidChangedEvent());
        }

        #endregion

        #region PreliminaryRoster

        /// <summary>
        /// Keeps the entries of saveList that IsDifferent from the current entry with the same id.
        /// Single throws if an id is missing from currentList or appears there twice.
        /// </summary>
        List<PlayerDTO> getDiffs(List<PlayerDTO> saveList, List<PlayerDTO> currentList)
        {
            return saveList.Where(x => x.IsDifferent(currentList.Single(y => y.Id == x.Id))).ToList();
        }

        /// <summary>
        /// True when either stored diff list has entries.
        /// </summary>
        public bool HasPreliminaryDiffs()
        {
            return PreliminaryRosterPlayerDiffs.HasValue() || PreliminaryRosterOfficialDiffs.HasValue();
        }


        public bool AllowPreliminaryRoster()
        {
            return LocalGameFile.Game.Setup.Roster.AllowRosterPreRegistration;
        }

        /// <summary>
        /// Builds delete entries for players playing locally but missing on the server, and add
        /// entries for server players not yet local. It also builds change entries for players
        /// whose line, position, starting, captain or jersey differ, or who are not yet playing,
        /// plus official adds and type changes. A null server result returns null and keeps the
        /// previous diffs.
        /// </summary>
        public (List<ChangedRosterPlayer> players, List<ChangedRosterOfficial> officials)? GetPreliminaryTeamRoster()
        {
            var selderexId = (Team.IsHome) ? LocalGameFile.Game.HomeTeam.Id : LocalGameFile.Game.GuestTeam.Id;

            // Requires the server to be reachable; the result is a roster of players and officials
            // keyed by id.
            var updatedRoster = ServerFunctions.GetChangedPreliminaryRosters(selderexId);

            if (updatedRoster == null)
                return null;

            var currentRoster = this.Team.IsHome ? LocalGameFile.Game.HomeTeam : LocalGameFile.Game.GuestTeam;

            // Inactive players
            var inactivePlayers = currentRoster.Players.Where(d => d.IsPlayingInGame && !updatedRoster.Players.Any(p => p.Id == d.Id)).ToList();

            // Delete entries copy the local player's current lineup values, so the old state
            // travels with IsDelete.
            var players = new List<ChangedRosterPlayer>();
            foreach (var customplr in inactivePlayers)
            {
                var rp = new RosterPlayer
                {
                    Birthdate = customplr.Birthdate,
                    Lastname = customplr.Lastname,
                    Firstname = customplr.Firstname,
                    Birthnumber = customplr.Birthnumber,
                    JerseyNumber = customplr.Jerseynumber,
                    Line = customplr.Line,
                    PositionInGame = customplr.Position,
                    Id = customplr.Id,
                    Starts = customplr.Starting,
                    CaptainTypeId = customplr.Captain == null ? null : (int?)customplr.Captain
                };
                var r = new ChangedRosterPlayer(rp)
                {
                    IsDelete = true
                };
                players.Add(r);
            }
            foreach (var plr in updatedRoster.Players)
            {
                // A local player with the same id decides between the change path and the add path
                // below.
                var currentplr = currentRoster.Players.SingleOrDefault(d => d.Id == plr.Id);

                if (currentplr == null)
                {
                    // Server players with no local match are kept only if the server also lists
                    // them as available on this team's roster.
                    var playerDiff = GetAddPlayer(plr);
                    if (playerDiff != null)
                    {
                        players.Add(playerDiff);
                        continue;
                    }
                    continue;
                }

                // Change player
                var roster = new RosterPlayer
                {
                    Birthdate = currentplr.Birthdate,
                    Lastname = currentplr.Lastname,
                    Firstname = currentplr.Firstname,
                    Birthnumber = currentplr.Birthnumber,
                    JerseyNumber = currentplr.Jerseynumber,
                    Line = currentplr.Line,
                    PositionInGame = currentplr.Position,
                    Id = currentplr.Id,
                    Starts = currentplr.Starting,
                    CaptainTypeId = currentplr.Captain == null ? null : (int?)currentplr.Captain
                };


                // When the code does not parse, newPosition keeps the enum's default value, and
                // that value is stored as NewPosition.
                Enum.TryParse(plr.PositionCode, out PlayerEnums.Position newPosition);

                // A player present locally but not playing is always reported, even if every field
                // matches.
                var addPlr = (!currentplr.IsPlayingInGame) ? plr : null;

                // Line is compared as an int against LineTypeId, and position by enum name against
                // PositionCode. For example, a local null line against a server LineTypeId of 2
                // counts as a change.
                if ((currentplr.Line == null ? null : (int?)currentplr.Line) != plr.LineTypeId || currentplr.Position?.ToString() != plr.PositionCode)
                {
                    addPlr = plr;
                }
                if (currentplr.Starting != plr.Starts)
                {
                    addPlr = plr;
                }
                if ((currentplr.Captain == null ? null : (int?)currentplr.Captain) != plr.CaptainTypeId)
                {
                    addPlr = plr;
                }
                if (currentplr.Jerseynumber != plr.JerseyNumber)
                {
                    addPlr = plr;
                }

                if (addPlr != null)
                {
                    // roster holds the local values and the New fields hold the server's, so both
                    // sides of the change are available.
                    players.Add(new ChangedRosterPlayer(roster)
                    {
                        NewCaptainTypeId = addPlr.CaptainTypeId,
                        NewJerseyNumber = addPlr.JerseyNumber,
                        NewLine = addPlr.LineTypeId,
                        NewPosition = newPosition,
                        Starts = addPlr.Starts
                    });

                }
            }

            // Get officials
            var officials = new List<ChangedRosterOfficial>();

            foreach (var official in updatedRoster.Officials)
            {
                var currentOfficial = currentRoster.Officials.SingleOrDefault(d => d.Id == official.Id);

                if (currentOfficial == null)
                {
                    // Officials missing locally are looked up among the team's available
                    // officials; any that are not found are dropped.
                    var updOfficial = GetOfficialAdd(official.Id);

                    if (updOfficial != null)
                    {
                        officials.Add(new ChangedRosterOfficial(updOfficial)
                        {
                            OfficialTypeId = official.OfficialTypeId,
                            IsNew = true
                        });
                        continue;
                    }
                    continue;
                }

                // Change official
                var roster = new RosterOfficial
                {
                    Birthdate = currentOfficial.Birthdate,
                    Lastname = currentOfficial.Lastname,
                    Firstname = currentOfficial.Firstname,
                    Birthnumber = currentOfficial.Birthnumber,
                    Id = currentOfficial.Id,
                    OfficialTypeId = currentOfficial.TypeInGame == null ? null : (int?)currentOfficial.TypeInGame
                };

                // Existing officials are reported only when their in-game type id differs,
                // compared as int.
                if (roster.OfficialTypeId != official.OfficialTypeId)
                {
                    officials.Add(new ChangedRosterOfficial(roster)
                    {
                        OfficialTypeId = official.OfficialTypeId
                    });
                }
            }

            // Replaces the earlier diffs as a whole.
            PreliminaryRosterPlayerDiffs = players;
            PreliminaryRosterOfficialDiffs = officials;

            return (PreliminaryRosterPlayerDiffs, PreliminaryRosterOfficialDiffs);
        }


        /// <summary>
        /// Returns null when the server lists no official with that id. The type is left null for
        /// the caller to fill.
        /// </summary>
        private RosterOfficial GetOfficialAdd(int officialId)
        {
            var editTeamOfficial = ServerFunctions.GetAvailableTeamOfficials(TeamId).SingleOrDefault(d => d.Id == officialId);

            if (editTeamOfficial == null) 
                return null;

            return new RosterOfficial
            {
                Birthdate = editTeamOfficial.Birthdate,
                Id = editTeamOfficial.Id,
                Birthnumber = editTeamOfficial.Birthnumber,
                Firstname = editTeamOfficial.Firstname,
                Lastname = editTeamOfficial.Lastname,
                OfficialTypeId = null,
                PersonId = editTeamOfficial.PersonId,
                Nationality = editTeamOfficial?.Nationality
            };
        }

        private ChangedRosterPlayer GetAddPlayer(PlayerInGame plr)
        {
            // Limited to this player on the roster of Team.Id. SingleOrDefault throws if more than
            // one player comes back.
            var editPlayer = ServerFunctions.GetAvailablePlayers(new RENTELIO.Selderex.Server.Types.ClientService.Game.SearchCriteriaPlayer { PlayerId = plr.Id, TTGId = Team.Id, OnlyOnRoster = true }).SingleOrDefault();

            if (editPlayer == null)
                return null;

            var rp = new RosterPlayer
            {
                Birthdate = editPlayer.Birthdate,
                Birthnumber = editPlayer.Birthnumber,
                Firstname = editPlayer.Firstname,
                Lastname = editPlayer.Lastname,
                Id = editPlayer.Id,
                JerseyNumber = plr.JerseyNumber,
                Handed = editPlayer.Handed,
                DefaultPosition = editPlayer.Position,
                CaptainTypeId = null
            };
            // The New fields come from the preliminary entry, while the identity fields come from
            // the server's player record.
            var r = new ChangedRosterPlayer(rp);
            r.NewCaptainTypeId = plr.CaptainTypeId;
            r.NewJerseyNumber = plr.JerseyNumber;
            r.NewPosition = plr.PositionCode.ToEnum<PlayerEnums.Position>();
            r.NewLine = plr.LineTypeId;
            r.Starts = plr.Starts;
            r.IsNew = true;

            return r;
        }


        /// <summary>
        /// Applies the stored diffs in order: add players, re-read, change jerseys, clear removed
        /// players, apply line, position, captain and starting, then write one lineup. It then adds
        /// and retypes officials, fires events, revalidates and clears the diffs. It does nothing
        /// once the game has started or when there are no diffs.
        /// </summary>
        public void AcceptTeamPreliminaryRosterDiff()
        {
            if (LocalGameFile.Game.IsStarted)
                return;

            if (!PreliminaryRosterPlayerDiffs.Any() && !PreliminaryRosterOfficialDiffs.Any())
                return;

            // Get all players
            var editAllPlayers = GetAllPlayers();
            // Working copies of only the players named in the diffs; later edits go into these
            // DTOs and then into savelist.
            var editPlayersBeforeUpdates = editAllPlayers.Where(pt => PreliminaryRosterPlayerDiffs.Any(p => p.Player.Id == pt.Id)).ToList(); // Save to clone in order to validate and save with selected only

            var editTeam = (Team.IsHome) ? LocalGameFile.Game.HomeTeam : LocalGameFile.Game.GuestTeam;

            // First add new players
            var plrDiffs = PreliminaryRosterPlayerDiffs.Where(d => d.IsNew).ToList();

            foreach (var plrAdd in plrDiffs)
            {
                var editPlayer = new PlayerDTO
                {
                    Id = plrAdd.Player.Id,
                    Birthdate = plrAdd.Player.Birthdate,
                    Lastname = plrAdd.Player.Lastname,
                    Firstname = plrAdd.Player.Firstname,
                    Handed = plrAdd.Player.Handed.ToEnum<PlayerEnums.Handed>(),
                    DefaultPosition = new Position { Code = plrAdd.Player.DefaultPosition },
                    Birthnumber = plrAdd.Player.Birthnumber,
                    JerseyNumber = plrAdd.Player.JerseyNumber
                };

                // Null stats are passed, so no server stats are fetched for these players, unlike
                // in AddPlayer.
                LocalGameFileWriter.WriteAddPlayer(editPlayer, plrAdd.Player.JerseyNumber, editTeam.Id, null);

                firePlayerAddedEvent(editPlayer);
            }

            if (plrDiffs.Any())
            {
                // Get additional player
                editAllPlayers = GetAllPlayers();
                // Re-read after the adds, because the new players were not in the earlier list and
                // Single below needs to find them.
                editPlayersBeforeUpdates = editAllPlayers.Where(pt => PreliminaryRosterPlayerDiffs.Any(p => p.Player.Id == pt.Id)).ToList();
            }

            // Then change jersey
            var plrJerseyDiffs = PreliminaryRosterPlayerDiffs.Where(d => !d.IsNew && d.NewJerseyNumber != null && d.NewJerseyNumber != d.Player.JerseyNumber).ToList();

            // New players are excluded here, since they were written with their preliminary number
            // already.
            foreach (var plrJerseyDiff in plrJerseyDiffs)
            {
                if (plrJerseyDiff.NewJerseyNumber != null)
                {
                    var player = editPlayersBeforeUpdates.Single(d => d.Id == plrJerseyDiff.Player.Id);
                    player.JerseyNumber = plrJerseyDiff.NewJerseyNumber.Value;

                    LocalGameFileWriter.WriteJerseyChanged(player, editTeam.Id);

                    fireJerseyChangedEvent(player, plrJerseyDiff.NewJerseyNumber.Value);
                }
            }

            // Now position and starters are left
            var plrPositionDiffs = PreliminaryRosterPlayerDiffs.Where(d => !(d.NewJerseyNumber != d.Player.JerseyNumber && d.NewPosition == d.Player.PositionInGame && d.Starts == d.Player.Starts &&
                                                                                                  d.NewCaptainTypeId == d.Player.CaptainTypeId)).ToList();
            // Collects every player whose lineup changes, for one WriteLineUp call and for the
            // events and revalidation at the end.
            var savelist = new List<PlayerDTO>();

            // And removing the removedplayers
            var inactivePlayers = PreliminaryRosterPlayerDiffs.Where(d => !d.IsNew && d.NewLine == null && d.NewPosition == null).ToList();
            // Entries with no new line and no new position count as removals, which includes
            // delete entries; their lineup fields are cleared.
            foreach (var removedPlayer in inactivePlayers)
            {
                var pt = editPlayersBeforeUpdates.Single(d => d.Id == removedPlayer.Player.Id);
                pt.PositionInGame = null;
                pt.Line = null;
                pt.Captain = null;
                pt.Starting = false;
                savelist.Add(pt);
            }

            // Delete entries are skipped. So are entries whose line, starting flag, position and
            // captain already match the working DTO.
            foreach (var plrPositionDiff in plrPositionDiffs.Where(d => !d.IsDelete))
            {
                var gk = editPlayersBeforeUpdates.Single(d => d.Id == plrPositionDiff.Player.Id);
                if ((gk.Line == null ? null : (int?)gk.Line) == plrPositionDiff.NewLine && gk.Starting == plrPositionDiff.Starts && gk.PositionInGame?.Enum == plrPositionDiff.NewPosition &&
                    (gk.Captain == null ? null : (int?)gk.Captain) == plrPositionDiff.NewCaptainTypeId)
                    continue;


                // Maps the int ids back onto nullable enums; null ids stay null.
                gk.Line = plrPositionDiff.NewLine == null ? null : (PlayerEnums.Line?)plrPositionDiff.NewLine;
                gk.PositionInGame = new Position { Code = plrPositionDiff.NewPosition.ToString(), Enum = plrPositionDiff.NewPosition.Value };
                gk.Captain = plrPositionDiff.NewCaptainTypeId == null ? null : (PlayerEnums.CaptainType?)plrPositionDiff.NewCaptainTypeId;
                gk.Starting = plrPositionDiff.Starts;
                savelist.Add(gk);
            }

            if (savelist.Any())
            { 
                // Uses the team's stored jersey color, so the color does not change.
                LocalGameFileWriter.WriteLineUp(savelist, editTeam.JerseyColor, TeamId);
            }

            // Write officials
            var writeOfficial = PreliminaryRosterOfficialDiffs.Where(d => d.IsNew).Select(d => new RENTELIO.Selderex.Server.Types.ClientService.Game.AvailableTeamOfficial
            {
                Birthdate = d.Official.Birthdate,
                Birthnumber = d.Official.Birthnumber,
                Firstname = d.Official.Firstname,
                Lastname = d.Official.Lastname,
                Id = d.Official.Id,
                PersonId = d.Official.PersonId,
                Nationality = d.Official.Nationality,
                TypeId = d.OfficialTypeId.Value
            }).ToList();

            // Only new officials are added to the file, each carrying the type taken from the
            // server.
            if (writeOfficial.Any())
            {
                LocalGameFileWriter.WriteAddTeamOfficials(writeOfficial, TeamId);
            }

            // Every official diff, new or changed, then has its in-game type written.
            var writeTeamOfficials = PreliminaryRosterOfficialDiffs.Select(d => new Types.TeamOfficial
            {
                Id = d.Official.Id,
                TypeInGame = d.OfficialTypeId == null ? null : (TeamEnums.OfficialType?)d.OfficialTypeId
            }).ToList();

            if (writeTeamOfficials.Any())
            {
                LocalGameFileWriter.WriteTeamOfficials(writeTeamOfficials, TeamId);
            }

            // Only fire these if there has been any changes
            savelist.ForEach(d => firePlayerAssigendEvent(d));
            // The setup-changed and rebind events fire even when savelist is empty.
            firePlayerSetupChangedEvent();
            fireRebindLineUpEvent();

            // Update all players
            editAllPlayers.RemoveAll(d => savelist.Any(p => p.Id == d.Id));
            // Swaps stale entries for the edited DTOs so validation sees the merged roster. For
            // example, if player 5 moved, the fresh copy of 5 is dropped and the edited one is
            // added.
            editAllPlayers.AddRange(savelist);

            var er = ValidateSave(editAllPlayers, CurrentJerseyColorCode, false);
            var valid = (!er.HasMessages) && (!er.HasError);
            setSetupValid(valid, true);

            // Cleared so a second call does nothing until GetPreliminaryTeamRoster runs again.
            PreliminaryRosterPlayerDiffs = new();
            PreliminaryRosterOfficialDiffs = new();
        }

        #endregion

        /// <summary>
        /// Asks the server for the player's stats in this game's group for this side's tournament
        /// team; AddPlayer passes the result into its file write.
        /// </summary>
        public XElement GetStatsForPlayer(int playerId)
        {
            var tournamentTeamId = Team.IsHome ? LocalGameFile.Game.HomeTeam.TournamentTeamId : LocalGameFile.Game.GuestTeam.TournamentTeamId;

            return ServerFunctions.GetStatsForPlayer(playerId, LocalGameFile.Game.Information.Group.Id, tournamentTeamId);
        }


    }
}
