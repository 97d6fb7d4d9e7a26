/*
 * Abstract base for events recorded during a game. It holds a display time, a period and an
 * optional side, and all player slots the subclass creates are collected in Players. The attacking
 * side is given by Team. The Pos… helpers resolve the team or player-selector service for that
 * side from a Unity container, and the Neg… helpers resolve the opposite side. When Team is null,
 * every side helper returns null or false.
 */
namespace RENTELIO.Selderex.Gui.Game.DuringGame.Types
{
    using BaseEnums = RENTELIO.Base.Enums;
    using CommonTypes = RENTELIO.Selderex.Client.Common.CommonTypes;

    using System.Collections.Generic;
    using System.Linq.Expressions;

    using Client.Infrastructure.Base;
    using Unity;
    using Client.Game.Contracts;

    public abstract class GameEventDTO : NotificationObject
    {
        /// <summary>
        /// Time starts as an empty string, not null, so bindings read text from the start.
        /// </summary>
        private string _Time     = string.Empty;
        private CommonTypes.Period _Period;

        public GameEventDTO()
        {
            // Null Team means no side is chosen yet. The Attacking/Allowing flags all read false
            // and the container helpers return null.
            Team = null;
            Players = new List<DuringPlayerDTO>();
        }

        public string Time
        {
            get
            {
                return _Time;
            }
            set
            {
                if (_Time == value)
                {
                    return;
                }

                _Time = value;
                RaisePropertyChanged(() => this.Time);
            }
        }

        public CommonTypes.Period Period
        {
            get
            {
                return _Period;
            }

            set
            {
                if (_Period == value)
                {
                    return;
                }

                _Period = value;
                RaisePropertyChanged(() => this.Period);
            }
        }

        public BaseEnums.GameEnums.HomeGuest? Team { get; set; }

        public bool AttackingIsHome
        {
            get
            {
                return Team == BaseEnums.GameEnums.HomeGuest.Home;
            }
        }

        public bool AttackingIsGuest
        {
            get
            {
                return Team == BaseEnums.GameEnums.HomeGuest.Guest;
            }
        }

        /// <summary>
        /// This is defined through AttackingIsGuest, so it is true only when Team is Guest and
        /// false for null.
        /// </summary>
        public bool AllowingIsHome
        {
            get
            {
                return AttackingIsGuest;
            }
        }

        public bool AllowingIsGuest
        {
            get
            {
                return AttackingIsHome;
            }
        }

        /// <summary>
        /// Each call resolves IHomeTeamService or IGuestTeamService from the given container, so
        /// the result reflects that service's current Team. Example: Team = Guest resolves
        /// IGuestTeamService.
        /// </summary>
        public CommonTypes.Team PosTeam(IUnityContainer container)
        {
            if (Team == BaseEnums.GameEnums.HomeGuest.Home)
            {
                return container.Resolve<IHomeTeamService>().Team;
            }

            if (Team == BaseEnums.GameEnums.HomeGuest.Guest)
            {
                return container.Resolve<IGuestTeamService>().Team;
            }

            return null;
        }

        /// <summary>
        /// This mirrors PosTeam with the two services swapped: Team = Home returns the guest team.
        /// </summary>
        public CommonTypes.Team NegTeam(IUnityContainer container)
        {
            if (Team == BaseEnums.GameEnums.HomeGuest.Home)
            {
                return container.Resolve<IGuestTeamService>().Team;
            }

            if (Team == BaseEnums.GameEnums.HomeGuest.Guest)
            {
                return container.Resolve<IHomeTeamService>().Team;
            }

            return null;
        }

        /// <summary>
        /// Unlike PosTeam, this reads .Id straight off the service's Team. A service whose Team is
        /// null throws here instead of yielding null; only a null side gives null.
        /// </summary>
        public int? PosTeamId(IUnityContainer container)
        {
            if (Team == BaseEnums.GameEnums.HomeGuest.Home)
            {
                return container.Resolve<IHomeTeamService>().Team.Id;
            }

            if (Team == BaseEnums.GameEnums.HomeGuest.Guest)
            {
                return container.Resolve<IGuestTeamService>().Team.Id;
            }

            return null;
        }

        public int? NegTeamId(IUnityContainer container)
        {
            if (Team == BaseEnums.GameEnums.HomeGuest.Home)
            {
                return container.Resolve<IGuestTeamService>().Team.Id;
            }

            if (Team == BaseEnums.GameEnums.HomeGuest.Guest)
            {
                return container.Resolve<IHomeTeamService>().Team.Id;
            }

            return null;
        }

        /// <summary>
        /// The positive selector belongs to the side in Team, and NegSelectorService returns the
        /// other side's. Callers can assign these to DuringPlayerDTO.SelectionService, depending on
        /// IsPositivePart or IsNegativePart.
        /// </summary>
        public IPlayerSelectorService PosSelectorService(IUnityContainer container)
        {
            if (Team == BaseEnums.GameEnums.HomeGuest.Home)
            {
                return container.Resolve<IHomePlayerSelectorService>();
            }

            if (Team == BaseEnums.GameEnums.HomeGuest.Guest)
            {
                return container.Resolve<IGuestPlayerSelectorService>();
            }

            return null;
        }

        public IPlayerSelectorService NegSelectorService(IUnityContainer container)
        {
            if (Team == BaseEnums.GameEnums.HomeGuest.Home)
            {
                return container.Resolve<IGuestPlayerSelectorService>();
            }

            if (Team == BaseEnums.GameEnums.HomeGuest.Guest)
            {
                return container.Resolve<IHomePlayerSelectorService>();
            }

            return null;
        }

        /// <summary>
        /// The private setter fixes the list instance, but its contents can change. Subclass
        /// constructors add their slot objects, so entries are the same instances as the named slot
        /// properties.
        /// </summary>
        public List<DuringPlayerDTO> Players { get; private set; }
    }
}
