/*
 * Defines the client-side face-off event model: an abstract base with identity, timing, period and
 * team, a possession sub-base, and two possession events for zone and team changes. Each subclass
 * fixes its own EventType and IsEditable, which EventExtensions uses to dispatch copies. GameTime,
 * Period and Team raise change notifications through NotificationObject so bound views update,
 * while the other properties are plain.
 */
using System;
using System.Linq.Expressions;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Infrastructure.Base;

namespace RENTELIO.Selderex.Client.FaceOff.Types
{
    public abstract class EventBase : NotificationObject
    {
        public abstract GameEnums.EventTypeFO EventType { get; }
        public abstract bool IsEditable { get; }

        public int Id { get; set; }
        public bool IsSteppedThrough { get; set; }

        private int? _GameTime;
        public int? GameTime
        {
            get => _GameTime;
            set
            {
                // Assigning the current value returns early, so a no-op set raises no
                // PropertyChanged; Period and Team follow the same rule.
                if (_GameTime == value) { return; }
                _GameTime = value;
                RaisePropertyChanged(() => GameTime);
            }
        }

        private PeriodLookup _Period;
        public PeriodLookup Period
        {
            get => _Period;
            set
            {
                if (_Period == value) { return; }
                _Period = value;
                RaisePropertyChanged(() => Period);
            }
        }

        /// <summary>
        /// Stamped with local time in the parameterless constructor; the internal setter lets Copy
        /// and Translate in this assembly carry over the source event's timestamp.
        /// </summary>
        public DateTime CreatedAt { get; internal set; }

        private Team _Team;
        public Team Team
        {
            get => _Team;
            set
            {
                if (_Team == value) { return; }
                _Team = value;
                RaisePropertyChanged(() => Team);
            }
        }

        public EventBase()
        {
            Id = 0;
            CreatedAt = DateTime.Now;
            IsSteppedThrough = false;
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so Id, CreatedAt and IsSteppedThrough get
        /// their defaults before the given time, period and team go through the notifying setters.
        /// </summary>
        internal EventBase(int gametime, Common.CommonTypes.Period period, Team t) : this()
        {
            GameTime = gametime;
            Period = period;
            Team = t;
        }
    }

    public abstract class PossessionEventBase : EventBase
    {
        public PossessionEventBase() : base()
        {
        }

        public PossessionEventBase(int gametime, Common.CommonTypes.Period period, Team t) : base(gametime, period, t)
        {
        }
    }

    public class PossZoneChanged : PossessionEventBase
    {

        public ZoneType Zone { get; set; }
        public override bool IsEditable => false;
        public override GameEnums.EventTypeFO EventType => GameEnums.EventTypeFO.ZoneChange;

        public PossZoneChanged() : base()
        {
        }

        /// <summary>
        /// Zone changes carry no team: both parameterised constructors pass null for Team.
        /// </summary>
        public PossZoneChanged(int gametime, Common.CommonTypes.Period period) : base(gametime, period, null)
        {
        }

        public PossZoneChanged(int gametime, Common.CommonTypes.Period period, ZoneType zone) : base(gametime, period, null)
        {
            Zone = zone;
        }
    }

    public class PossTeamChanged : PossessionEventBase
    {
        public override GameEnums.EventTypeFO EventType => GameEnums.EventTypeFO.TeamChange;
        public override bool IsEditable => false;
        public GameEnums.HomeGuest? TeamType { get; set; }


        public PossTeamChanged() : base()
        {
        }

        public PossTeamChanged(int gametime, Common.CommonTypes.Period period, Team t) : base(gametime, period, t)
        {
        }
    }
}
