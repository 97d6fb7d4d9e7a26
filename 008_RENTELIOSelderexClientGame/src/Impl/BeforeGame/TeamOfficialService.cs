/*
 * Reads, validates and writes the officials of one team in the local game file, the home or guest
 * team as chosen by IsHomeTeam. Reads go through GetAllTeamOfficials, which translates the team's
 * officials afresh on each call. Save writes only entries that differ from the stored ones and
 * then recomputes SetupValid, firing BeforeGameValidChangedEvent. Refresh compares the server's
 * available officials with the stored ones, clears the in-game role of those whose type changed,
 * and adds the new or changed ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Impleo;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Game.Contracts;
using RENTELIO.Selderex.Client.Game.Events;
using RENTELIO.Selderex.Client.Game.Types;
using RENTELIO.Selderex.Client.Infrastructure.Events;
using RENTELIO.Selderex.Server.Types.ClientService.Game;
using RENTELIO.Statistics.SingleGame.Common.Domain;
using RENTELIO.Statistics.SingleGame.Game.Domain;
using RENTELIO.Types.Infrastructure.Messages;
using Unity;
using OfficialType = RENTELIO.Base.Enums.TeamEnums.OfficialType;

namespace RENTELIO.Selderex.Client.Game.Impl.BeforeGame
{
    public class TeamOfficialService : GameImplementationBase, ITeamOfficialService
    {
        /// <summary>
        /// Evaluated on every access, so it always reflects the current contents of LocalGameFile.
        /// </summary>
        private Team _CurrentTeam => IsHomeTeam ? LocalGameFile.Game.HomeTeam : LocalGameFile.Game.GuestTeam;
        public bool IsHomeTeam { get; protected set; }

        public TeamOfficialService() { }

        protected override void performInit()
        {
            // Init sets the initial validity without firing the change event.
            var buildupValidation = ValidateSave(GetAllTeamOfficials());
            var isValid = !buildupValidation.HasMessages && !buildupValidation.HasError;
            setSetupValid(isValid, false);
        }

        public int TeamId => ((TeamBase)_CurrentTeam).Id;

        public bool SetupValid { get; private set; }

        private void setSetupValid(bool valid, bool fireEvent)
        {
            SetupValid = valid;   
            if (fireEvent) FireEvent(new BeforeGameValidChangedEvent());
        }

        public List<global::RENTELIO.Selderex.Client.Game.Types.TeamOfficial> GetAllTeamOfficials()
        {
            return _CurrentTeam.Officials.Select(x => x.Translate()).ToList();
        }

        public List<global::RENTELIO.Selderex.Client.Game.Types.TeamOfficial> GetTeamOfficials(OfficialType type)
        {
            // For HeadCoach this returns candidates by DefaultType, Coach included, rather than
            // whoever is assigned the role in game.
            if (type == OfficialType.HeadCoach)
                return GetAllTeamOfficials().Where(p => p.DefaultType == OfficialType.HeadCoach || p.DefaultType == OfficialType.Coach).ToList();
            return GetAllTeamOfficials().Where(x => x.TypeInGame == type).ToList();
        }

        public global::RENTELIO.Selderex.Client.Game.Types.TeamOfficial GetTeamOfficial(OfficialType type)
        {
            return GetAllTeamOfficials().FirstOrDefault(x => x.TypeInGame == type);
        }

        public void Refresh()
        {
            var currentOfficialIds = GetAllTeamOfficials().Select(x => new { x.Id, TypeId = x.DefaultType.ToId() });

            // Keeps server officials whose Id and type pair is not already stored, so a known Id
            // with a new type counts as changed.
            var changeOfficials = ServerFunctions.GetAvailableTeamOfficials(TeamId)
                .Where(x => !currentOfficialIds.Any(ct => x.Id == ct.Id && x.TypeId == ct.TypeId));

            var currentList = GetAllTeamOfficials();
            var hasChanged = false;
            currentList.ForEach(x =>
            {
                // A stored official whose Id reappears with another type loses its in-game role
                // before the server version is added.
                if (changeOfficials.Any(to => to.Id == x.Id))
                {
                    x.TypeInGame = null;
                    hasChanged = true;
                }
            });

            if (hasChanged) Save(currentList);

            if (changeOfficials.Count() == 0) return;

            LocalGameFileWriter.WriteAddTeamOfficials(changeOfficials.ToList(), TeamId);
        }

        public ExecutionResult ValidateSave(List<global::RENTELIO.Selderex.Client.Game.Types.TeamOfficial> saveList)
        {
            // Before the game reaches Official status, a missing head coach is only a warning;
            // from then on it is an error.
            var severityToUse = _Container.Resolve<IGameStatusService>().CurrentGameStatus < GameEnums.GameStatus.Official ? Severity.Warning : Severity.Error;
            var result = new ExecutionResult();

            // Two or more head coaches are an error at any status.
            if (saveList.Count(x => x.TypeInGame == OfficialType.HeadCoach) > 1)
            {
                result.AddError("You Cant have 2 headcoaches");
            }
            if (saveList.FirstOrDefault(x => x.TypeInGame == OfficialType.HeadCoach) == null)
            {
                result.AddSeverity(severityToUse, "You must select a Head Coach");
            }

            return result;
        }

        public void Save(List<global::RENTELIO.Selderex.Client.Game.Types.TeamOfficial> saveList)
        {
            var diffs = getDiffs(saveList, GetAllTeamOfficials());

            // With no differences nothing is written, and validity is neither recomputed nor
            // announced.
            if (diffs.Count == 0) return;
            LocalGameFileWriter.WriteTeamOfficials(diffs, TeamId);

            UpdateSetupValid();
        }

        public void UpdateSetupValid()
        {
            var buildupValidation = ValidateSave(GetAllTeamOfficials());
            // Setup counts as valid only if the result has no messages and no error.
            var isValid = !buildupValidation.HasMessages && !buildupValidation.HasError;
            setSetupValid(isValid, true);
        }

        private List<global::RENTELIO.Selderex.Client.Game.Types.TeamOfficial> getDiffs(List<global::RENTELIO.Selderex.Client.Game.Types.TeamOfficial> saveList, List<global::RENTELIO.Selderex.Client.Game.Types.TeamOfficial> currentList)
        {
            // Single throws unless each saved Id appears exactly once in the stored list.
            return saveList.Where(x => x.IsDifferent(currentList.Single(y => y.Id == x.Id))).ToList();
        }
    }
}
