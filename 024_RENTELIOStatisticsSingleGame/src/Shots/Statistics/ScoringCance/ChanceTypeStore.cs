/*
 * Sorts one team's shot actions into a list of ChanceStore records for each scoring chance type.
 * The constructor copies the team's home flag and then fills the dictionary once from
 * Team.ActionsFor. Goals, SSG, SBL and SPG actions each get their own list, keyed through
 * ToScoringChanceType. Each record carries the scorer or shooter, the action position, the team's
 * side for that period and the period number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Statistics.SingleGame.Shots.Domain;
using RENTELIO.Statistics.SingleGame.Shots.Domain.Actions;

namespace RENTELIO.Statistics.SingleGame.Shots.Statistics.ScoringCance
{
    internal class ChanceTypeStore
    {
        /// <summary>
        /// There is one list per chance type. When the team has no ActionsFor, the dictionary stays
        /// empty with no keys at all, so readers need ContainsKey or TryGetValue.
        /// </summary>
        public Dictionary<ScoringChanceType, List<ChanceStore>> store;
        public Domain.Team Team { get; set; }

        public bool IsHome { get; set; }

        public ChanceTypeStore(Domain.Team team)
        {
            store = new Dictionary<ScoringChanceType, List<ChanceStore>>();
            Team = team;
            // This is cached because createData uses it to pick HomeSide or GuestSide for every
            // record.
            IsHome = team.IsHome;
            // createData must run only once per instance, because Dictionary.Add throws on a key
            // that is already present.
            createData();
        }

        private void createData()
        {
            if (Team.ActionsFor == null)
            {
                return;
            }

            // This keeps only the four shot-like action types and works on a new list built from
            // ActionsFor.
            var cs = Team.ActionsFor.ToList().Where(x => x.Type == GameEnums.ActionType.SBL || x.Type == GameEnums.ActionType.SPG || x.Type == GameEnums.ActionType.G || x.Type == GameEnums.ActionType.SSG).ToList();

            var goal = cs.Where(x => x.Type == GameEnums.ActionType.G).Select(x => x as ActionGoalFor).ToList();
            var sog = cs.Where(x => x.Type == GameEnums.ActionType.SSG).Select(x => x as ActionSSGFor).ToList();
            var sbl = cs.Where(x => x.Type == GameEnums.ActionType.SBL).Select(x => x as ActionSBPFor).ToList();
            var spg = cs.Where(x => x.Type == GameEnums.ActionType.SPG).Select(x => x as ActionSPGFor).ToList();

            store.Add(GameEnums.ActionType.G.ToScoringChanceType(), new List<ChanceStore>());
            var items = store[GameEnums.ActionType.G.ToScoringChanceType()];

            // Goals without a scorer are skipped, so a list can hold fewer entries than there were
            // actions of that type.
            foreach (var x in goal.Where(x => x.ScorerOrNull != null))
            {
                // The side is read from each action's own period, so records from different
                // periods can carry different sides for the same team.
                var chanceStore = new ChanceStore(x.ScorerOrNull, x.Position, IsHome ? x.Period.HomeSide : x.Period.GuestSide);
                chanceStore.PeriodNo = x.PeriodNumber;

                items.Add(chanceStore);
            }
            // The key is SOG, not SSG, because of the mapping in ToScoringChanceType.
            store.Add(GameEnums.ActionType.SSG.ToScoringChanceType(), new List<ChanceStore>());
            items = store[GameEnums.ActionType.SSG.ToScoringChanceType()];
            foreach (var x in sog.Where(x => x.ShooterOrNull != null))
            {
                var chanceStore = new ChanceStore(x.ShooterOrNull, x.Position, IsHome ? x.Period.HomeSide : x.Period.GuestSide);
                chanceStore.PeriodNo = x.PeriodNumber;
                items.Add(chanceStore);

            }

            store.Add(GameEnums.ActionType.SBL.ToScoringChanceType(), new List<ChanceStore>());
            items = store[GameEnums.ActionType.SBL.ToScoringChanceType()];
            foreach (var x in sbl.Where(x => x.ShooterOrNull != null))
            {
                var chanceStore = new ChanceStore(x.ShooterOrNull, x.Position, IsHome ? x.Period.HomeSide : x.Period.GuestSide);
                chanceStore.PeriodNo = x.PeriodNumber;
                items.Add(chanceStore);
            }

            store.Add(GameEnums.ActionType.SPG.ToScoringChanceType(), new List<ChanceStore>());
            items = store[GameEnums.ActionType.SPG.ToScoringChanceType()];
            foreach (var x in spg.Where(x => x.ShooterOrNull != null))
            {
                var chanceStore = new ChanceStore(x.ShooterOrNull, x.Position, (IsHome ? x.Period.HomeSide : x.Period.GuestSide));
                chanceStore.PeriodNo = x.PeriodNumber;
                items.Add(chanceStore);
            }
        }


    }
}
