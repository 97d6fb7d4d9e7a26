/*
 * Records a team timeout. All four statistics overrides are empty, so a timeout changes no
 * statistics. It contributes one display row attached to its team and one store entry.
 */
using System.Collections.Generic;
using RENTELIO.Statistics.SingleGame.Game.Display;
using RENTELIO.Statistics.SingleGame.Game.Statistics;
using RENTELIO.Statistics.SingleGame.Game.Store;

namespace RENTELIO.Statistics.SingleGame.Game.Domain.Events
{
    public class Timeout : EventBaseTeam
    {
        public Timeout(Team team, int evid, int period, int time, System.DateTime? createdAt)
                    : base(team, evid, period, time, GameFileEvent.Timeout, createdAt)
        {
        }

        #region Statistics

        protected override void ApplyPlayerPeriodStatistics(PlayerPeriod playerperiodstat)
        {
        }

        protected override void ApplyPlayerStatistics(Statistics.Player playerstat)
        {
        }

        protected override void ApplyTeamPeriodStatistics(TeamPeriod teamperiodstat)
        {
        }

        protected override void ApplyTeamStatistics(Statistics.Team teamstat)
        {
        }

        #endregion Statistics

        #region GameManager

        public override void CreateDisplayEvents(DisplayEventList eventlist)
        {
            // One DisplayEventTimeout row, named after the Timeout type's description and attached
            // to this event's team.
            eventlist.Add(new DisplayEventTimeout(this));
        }

        internal IEnumerable<StoreBase> GetStoreList()
        {
            // A single StoreTimeout built from this event.
            return new List<StoreBase>()
            {
                new StoreTimeout(this)
            };
        }

        #endregion GameManager
    }
}
