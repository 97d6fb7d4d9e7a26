/*
 * Models a break in play at a given period and time, optionally tied to one team. Its description
 * comes from a break definition in the game setup, looked up by GameBreakId. An extension method
 * turns a break into display text, adding the expected resume time when one is known.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static RENTELIO.Base.Enums.GameEnums;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Game.Display;
using RENTELIO.Statistics.SingleGame.Game.Domain.Setup;
using RENTELIO.Statistics.SingleGame.Game.Store;

namespace RENTELIO.Statistics.SingleGame.Game.Domain.Events
{
    public static class GameBreakEventExtensions
    {
        /// <summary>
        /// Falls back to the bare description when there is no resume time or it formats to no
        /// value; a resume time on today's date shows only the time, any other date shows date and
        /// time.
        /// </summary>
        public static string ToPostponedDisplayString(this GameBreakEvent ev)
        {
            if (!ev.ResumeAt.HasValue)
                return ev.Break.Description;

            var date = ev.ResumeAt.Value.Date == DateTime.Today ? ev.ResumeAt.ToRENTELIOTimeFormat() : ev.ResumeAt.ToRENTELIODateTimeFormat();

            if (!date.HasValue())
                return ev.Break.Description;

            return string.Format("{0}, expected to begin at {1}", ev.Break.Description, date);
        }
    }

    public class GameBreakEvent : EventBase
    {
        public GameBreakEvent(Game game, int evid, int period, int timeinperiod, DateTime?createdAt) : 
            base(game, evid, period, timeinperiod, GameFileEvent.GameBreak, createdAt)
        { }

        public GameBreakType BreakType { get; set; }

        /// <summary>
        /// Looked up on every read; null when no setup break has this id.
        /// </summary>
        public GameBreak Break { get { return Game.Setup.GameBreaks.SingleOrDefault(x => x.Id == GameBreakId); } }

        public int GameBreakId { get; set; }

        public int? TeamId { get; set; }

        /// <summary>
        /// Home when TeamId equals the home team's id; any other non-null id gives the guest team,
        /// and a null id gives null.
        /// </summary>
        public Team Team { 
            get 
            {
                if (TeamId != null && Game.HomeTeam.Id == TeamId.GetValueOrDefault())
                    return Game.HomeTeam;
                else if (TeamId != null)
                    return Game.GuestTeam;

                return null;
            } 
        }

        public DateTime? ResumeAt { get; internal set; }
        public override void CreateDisplayEvents(DisplayEventList eventlist)
        {
            // Uses the same home-or-guest rule as Team.
            if(TeamId != null)
                eventlist.Add(new DisplayEventGameBreak(this, Game.HomeTeam.Id == TeamId.GetValueOrDefault() ? Game.HomeTeam : Game.GuestTeam));
            else
                eventlist.Add(new DisplayEventGameBreak(this));
        }

        internal IEnumerable<StoreBase> GetStoreList()
        {
            return new List<StoreBase>{ new StoreGameBreak(this) };
        }
    }
}
