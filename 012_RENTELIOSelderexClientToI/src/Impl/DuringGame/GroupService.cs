/*
 * Stores and reads custom player groups for the client's team. Reads search the team's groups in
 * the loaded local game and translate each match to the client type. Writes go through the local
 * game file writer, and each one is followed by a GroupsChangedEvent so listeners can refresh.
 * Construct only builds an unsaved group stamped with the current period and time; nothing is
 * stored until Save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Selderex.Client.Infrastructure;
using RENTELIO.Selderex.Client.ToI.Contracts;
using RENTELIO.Selderex.Client.ToI.Types.Events;
using RENTELIO.Selderex.Client.ToI.Contracts.DuringGame;
using RENTELIO.Selderex.Client.ToI.Types;
using RENTELIO.Selderex.Client.ToI.Events;
using RENTELIO.Selderex.Client.Common.CommonTypes;

namespace RENTELIO.Selderex.Client.ToI.Impl.DuringGame
{
    class GroupService : ClientBase, IGroupService
    {
        #region IGroupService Members


        public void Delete(CustomGroup cg)
        {
            // The delete is written before the event is published, so listeners that re-read the
            // groups already see it gone.
            LocalGameFileWriter.WriteDeleteEvent(cg);
            fireGroupsChanged();
        }


        public CustomGroup Get(string name)
        {
            // The name comparison ignores case because both sides are lowered. SingleOrDefault
            // throws if two groups match, for example "Line A" and "line a".
            var g = LocalGameFile.Game.TeamForClient.Groups.SingleOrDefault(x => x.Name.ToLower() == name.ToLower());
            if(g == null) return null;
            return g.Translate();
        }

        public CustomGroup Get(int addid)
        {
            // A group is found by the id of the event that stored it.
            var g = LocalGameFile.Game.TeamForClient.Groups.SingleOrDefault(x => x.EventId == addid);
            if (g == null) return null;
            return g.Translate();
        }

        public CustomGroup Construct()
        {
            return new CustomGroup()
            {
                Team = LocalGameFile.Game.TeamForClient.Translate(),
                Players = new GroupPlayerList(),
                Period = GameTimeService.CurrentPeriod,
                TimeInPeriod = GameTimeService.TimeInPeriod
            };
        }

        public void Save(CustomGroup ev)
        {
            LocalGameFileWriter.WriteEvent(ev);
            fireGroupsChanged();
        }

        public List<CustomGroup> GetGroups()
        {
            return LocalGameFile.Game.TeamForClient.Groups.Select(x => x.Translate()).ToList();
        }

        #endregion

        private void fireGroupsChanged()
        {
            _EventAggregator.GetEvent<GroupsChangedEvent>().Publish(new GroupsChangedEvent());
        }
    }
}
