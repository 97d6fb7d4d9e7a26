/*
 * Supplies the notifying base types for client events, along with helpers that copy shared fields
 * from domain events. EventBase holds the id, creation time, period and time in period.
 * EventBaseTeam adds the team. Each SetData overload writes the matching fields into an existing
 * client event and returns that same object, so it can be chained after an object initializer. The
 * team overload fills the base fields first and then sets Team.
 */
using System;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Infrastructure.Base;
using RENTELIO.Statistics.SingleGame.ToI.Domain.Events;

namespace RENTELIO.Selderex.Client.ToI.Types.Events
{
    internal static class EventBaseExtensions
    {
        /// <summary>
        /// Copies the domain EventId into Id and the period's Number into Period. This replaces the
        /// DateTime.Now that the constructor put into CreatedAt.
        /// </summary>
        internal static T SetData<T>(this T res, RENTELIO.Statistics.SingleGame.ToI.Domain.Events.EventBase x) where T : EventBase
        {

            res.CreatedAt = x.CreatedAt;
            res.Id = x.EventId;
            res.Period = x.Period.Number;
            res.TimeInPeriod = x.TimeInPeriod;

            return res;
        }

        internal static T SetData<T>(this T res, RENTELIO.Statistics.SingleGame.ToI.Domain.Events.EventBaseTeam x) where T : EventBaseTeam
        {
            // The cast forces the EventBase overload. Without it, overload resolution would pick
            // this team overload again and the method would call itself without end.
            res.SetData((RENTELIO.Statistics.SingleGame.ToI.Domain.Events.EventBase)x);
            // Team is set after the base fields, and its setter raises Team only when the
            // translated value differs.
            res.Team = x.Team.Translate();

            return res;
        }

    }

    public abstract class EventBase : NotificationObject
    {
        public int Id { get; set; }
        /// <summary>
        /// The setter is internal, so code outside this assembly cannot change CreatedAt.
        /// </summary>
        public DateTime CreatedAt { get; internal set; }

        private int? _TimeInPeriod;
        
        public int? TimeInPeriod 
        { 
            get { return _TimeInPeriod; } 
            set 
            {
                // Returning early on an equal value means that assigning the same time, or null
                // over null, raises no notification.
                if (_TimeInPeriod == value)
                {
                    return;
                }
                _TimeInPeriod = value;
                RaisePropertyChanged(() => TimeInPeriod);
            } 
        }

        private int _Period;
        public int Period 
        { 
            get
            {
                return _Period;
            }
            set
            {
                // Same guard as TimeInPeriod: a notification is raised only when the period
                // actually changes.
                if (_Period == value)
                {
                    return;
                }
                _Period = value;
                RaisePropertyChanged(() => Period);
            }
        }

        public abstract GameEnums.EventTypeTOI Type { get; }

        public EventBase()
        {
            // Default creation time for events made locally. Translate and SetData overwrite it
            // with the domain value.
            CreatedAt = DateTime.Now;
        }
    }


    public abstract class EventBaseTeam : EventBase
    {
        private Team _Team;
        
        //PROPERTY - BEGIN //
        public Team Team 
        { 
            get
            {
                return _Team;
            }
            set
            {
                // Compares with the == operator, which for Team means reference equality unless
                // Team overloads it.
                if (_Team == value)
                {
                    return; 
                }
                _Team = value;
                RaisePropertyChanged(() => Team);
            }
        }
        //PROPERTY - END //

    }
}
