/*
 * Keeps a list of selectable players for one team, built from that team's players who play in the
 * game, with IsHomeTeam choosing home or guest. Init builds the list and subscribes to player
 * setup and jersey changes; a change for this team rebuilds the list and fires
 * SelectedPlayersChangedEvent. Callers narrow selection with EnableAll, EnableAllPlayers or
 * EnableAllGK, and each of these first disables everyone and refreshes the in-play flags before
 * enabling the matching players. Lookups return entries of that same list, so flags set here show
 * up in the returned objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Client.Game.Contracts;
using RENTELIO.Selderex.Client.Game.Events;
using DomainTeam = RENTELIO.Statistics.SingleGame.Game.Domain.Team;

namespace RENTELIO.Selderex.Client.Game.Impl.DuringGame;

public class PlayerSelectorService : GameImplementationBase, IPlayerSelectorService
{
    /// <summary>
    /// Protected setter; the home and guest subclasses set it in their constructors.
    /// </summary>
    public bool IsHomeTeam { get; protected set; }

    /// <summary>
    /// Built by createPlayerList and null until performInit runs, so members that read it need init
    /// first.
    /// </summary>
    private List<SelectedPlayer> _PlayerList;

    /// <summary>
    /// Read from the game file on each access, so it follows the current home or guest team object.
    /// </summary>
    private DomainTeam _CurrentTeam { get => IsHomeTeam ? LocalGameFile.Game.HomeTeam : LocalGameFile.Game.GuestTeam; }

    protected override void performInit()
    {
        createPlayerList();
        subscribe();
    }

    private void subscribe()
    {
        _EventSubscriptionsService.Subscribe<PlayerSetupChangedEvent>
            (x => handlePlayerSetupChanged(x.TeamId));
        _EventSubscriptionsService.Subscribe<PlayerJerseyChangedEvent>
           (x => handlePlayerSetupChanged(x.TeamId));
    }

    /// <summary>
    /// Events for the other team are ignored.
    /// </summary>
    private void handlePlayerSetupChanged(int teamId)
    {
        if (teamId != _CurrentTeam.Id)
            return;
        createPlayerList();

    }

    /// <summary>
    /// A rebuild discards earlier IsEnabled flags: every player starts disabled, with in-play
    /// computed without a game time.
    /// </summary>
    private void createPlayerList()
    {
        _PlayerList = _CurrentTeam.Players
            .Where(x => x.IsPlayingInGame)
            .Select(x => x.TranslateSelectedPlayer())
            .ToList();

        disableAll();
        updateInPlay();
        FireEvent<SelectedPlayersChangedEvent>(new() { TeamId = _CurrentTeam.Id });
    }

    private bool playerInPlay(int playerid, int? gameTime)
    {

        return _CurrentTeam.Helper.Player.PlayerIsInPlay(playerid, gameTime);
    }

    /// <summary>
    /// Resets all flags first, so players enabled earlier do not stay enabled. A null exceptPlayers
    /// excludes nobody, and gametime reaches the in-play check after disableAll has refreshed it
    /// with null.
    /// </summary>
    private void enable(Func<SelectedPlayer, bool> cmp, List<int> exceptPlayers, int? gametime = null)
    {
        disableAll();
        updateInPlay(gametime);

        var exceptions = _PlayerList
            .Where(cmp);
        if (exceptPlayers != null)
            exceptions = exceptions.Where(x => !exceptPlayers.Contains(x.Id));

        exceptions.ToList().ForEach(x => x.IsEnabled = true);
    }

    private void disableAll()
    {
        updateInPlay();
        _PlayerList.ForEach(x => x.IsEnabled = false);
    }
    /// <summary>
    /// Clears IsInPlay on everyone, then sets it for players the team helper reports in play at
    /// gametime, which may be null.
    /// </summary>
    private void updateInPlay(int? gametime = null)
    {
        _PlayerList.ForEach(x => x.IsInPlay = false);
        _PlayerList.Where(x => playerInPlay(x.Id, gametime))
            .ToList()
            .ForEach(y => y.IsInPlay = true);
    }

    /// <summary>
    /// True when any connected client has the ToI type that matches this team's side.
    /// </summary>
    public bool UseTimeOnIce => _InfoClient.ConnectedClients.Any(x => IsHomeTeam ? x == ClientEnums.Type.ToIHome : x == ClientEnums.Type.ToIGuest);
    public Team Team => _CurrentTeam.Translate();

    public List<SelectedPlayer> GetAllPlayers()
    {
        return _PlayerList;
    }

    /// <summary>
    /// Returns null when no player matches and throws if the id appears twice; onlyactive also
    /// requires IsEnabled.
    /// </summary>
    public SelectedPlayer GetPlayer(int playerid, bool onlyactive = false)
    {
        if (onlyactive)
            return GetAllPlayers()
                .SingleOrDefault(x => x.Id == playerid && x.IsEnabled);

        return GetAllPlayers()
            .SingleOrDefault(x => x.Id == playerid);
    }

    /// <summary>
    /// When a time is given, also sets HasGM on the found entry, which is the shared list object.
    /// </summary>
    public SelectedPlayer GetPlayerByJersey(int jerseynumber, bool onlyactive = false, int? time = null)
    {
        SelectedPlayer player = null;

        if (onlyactive)
            player = GetAllPlayers()
                .SingleOrDefault(x => x.JerseyNumber == jerseynumber && x.IsEnabled);
        else
            player = GetAllPlayers()
                .SingleOrDefault(x => x.JerseyNumber == jerseynumber);

        if (time.HasValue && player != null)
            player.HasGM = PlayerHasGM(player.JerseyNumber, time.Value);

        return player;
    }

    public SelectedPlayer GetCurrentGK(int timeInPeriod, int periodNumber, int? ignoreEventId = null)
    {
        return _CurrentTeam.Helper.Goalkeeper.GetGKAt(periodNumber, timeInPeriod, ignoreEventId).TranslateSelectedPlayer();
    }

    public SelectedPlayer GetCurrentGWSGK()
    {
        return LocalGameFile.Game.GWS.CurrentGoalkeeper(_CurrentTeam).TranslateSelectedPlayer();
    }

    public SelectedPlayer GetLastPulledGK(int timeInPeriod, int periodNumber, int? ignoreEventId = null)
    {
        return _CurrentTeam.Helper.Goalkeeper.GetLastGKAt(periodNumber, timeInPeriod, ignoreEventId).TranslateSelectedPlayer();
    }

    public void EnableAll(List<int> exceptPlayers = null, int? gametime = null)
    {
        enable(x => true, exceptPlayers, gametime);
    }

    /// <summary>
    /// Enables only players who are not goalkeepers; EnableAllGK below enables only goalkeepers.
    /// </summary>
    public void EnableAllPlayers(List<int> exceptPlayers = null, int? gametime = null)
    {
        enable(x => !x.IsGK, exceptPlayers, gametime);
    }

    public void EnableAllGK(List<int> exceptPlayers = null, int? gametime = null)
    {
        enable(x => x.IsGK, exceptPlayers, gametime);
    }

    /// <summary>
    /// True when any penalty returned for that time is OutOfGame, has a GM minute entry and is on
    /// the player with this jersey.
    /// </summary>
    public bool PlayerHasGM(int jerseyNumber, int gametime)
    {
        var teampenalties = IsHomeTeam ? LocalGameFile.Game.HomeTeam.Helper : LocalGameFile.Game.GuestTeam.Helper;

        return teampenalties.Penalty.GetAllPenalties(gametime)
            .Where(x => x.Minutes.Any(m => m.Minute.IsGM) && x.OutOfGame && x.PenalizedPlayer != null && x.PenalizedPlayer.Jerseynumber == jerseyNumber)
            .Any();

    }

    public void DisableAll()
    {
        disableAll();
    }
}
