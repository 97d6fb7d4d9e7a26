/*
 * Defines the abstract base of a team's actions and a factory that picks the concrete action class
 * from an action type's enum. Construct checks the type, then hands team, period, type and
 * position to the chosen subclass's constructor. That constructor first runs the parameterless
 * one, which stamps the creation time and gives the action an empty ShotInfo. Period, ActionType,
 * Player and OpponentPlayer raise PropertyChanged when set, so bound views follow those four.
 */
using System;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.CommonTypes.Positions;
using RENTELIO.Selderex.Client.Shots.Types.Action;
using RENTELIO.Selderex.Types.Utility;

namespace RENTELIO.Selderex.Client.Shots.Types
{
    /// <summary>
    /// One registered action of a team. Id is 0 for a new action and the event id of the action it
    /// replaces for an edit. Every action carries a ShotInfo, which ToXml reads without a check.
    /// </summary>
    public abstract class ActionBase : PropertyChangedImplementation
    {
        /// <summary>
        /// Makes the concrete action for the action type; a null type gives a To Do action.
        /// </summary>
        public static ActionBase Construct(Team team, PeriodLookup period, ActionType at, XYPosition pos = null)
        {
            // Checked before the switch, because reading at.Enum on a null type would throw.
            if (at == null)
                return new ActionTodo(team, period, pos);

            switch (at.Enum)
            {
                case GameEnums.ActionType.Todo:
                    return new ActionTodo(team, period, at, pos);
                case GameEnums.ActionType.G:
                    return new ActionGoal(team, period, at, pos);
                case GameEnums.ActionType.SSG:
                    return new ActionSSG(team, period, at, pos);
                case GameEnums.ActionType.SPG:
                    return new ActionSPG(team, period, at, pos);
                case GameEnums.ActionType.SBL:
                    return new ActionSBP(team, period, at, pos);
                case GameEnums.ActionType.SBLA:
                    return new ActionSBLA(team, period, at, pos);
                case GameEnums.ActionType.BDCK:
                    return new ActionBodyCheck(team, period, at, pos);
                case GameEnums.ActionType.BDCKA:
                    return new ActionBDCKA(team, period, at, pos);
                case GameEnums.ActionType.GWY:
                    return new ActionGiveaway(team, period, at, pos);
                case GameEnums.ActionType.TWY:
                    return new ActionTakeaway(team, period, at, pos);
                // Any enum value without a case here throws, so a new action type needs its own
                // case before Construct can make it.
                default:
                    throw new ArgumentOutOfRangeException("at", at.Enum, "No action for this action type");
            }
        }

        protected ActionBase()
        {
            // Local clock time at the moment the object is built, not the game time of the action.
            CreatedAt = DateTime.Now;
            ShotInfo = new ShotInfo();
        }

        /// <summary>
        /// Chains to this() first, so CreatedAt and the fresh ShotInfo are set before the values
        /// below; an action built this way never has a null ShotInfo.
        /// </summary>
        protected ActionBase(Team team, PeriodLookup period, ActionType at, XYPosition pos) : this()
        {
            Team = team;
            Period = period;
            ActionType = at;
            Position = pos;
        }

        public int Id { get; set; }

        public Team Team { get; set; }

        /// <summary>
        /// Setting a notifying property raises PropertyChanged even when the value is unchanged,
        /// because none of the setters compare the old and new values.
        /// </summary>
        private PeriodLookup _Period;
        public PeriodLookup Period
        {
            get { return _Period; }
            set
            {
                _Period = value;
                RaisePropertyChanged(() => Period);
            }
        }

        private ActionType _ActionType;
        public ActionType ActionType
        {
            get { return _ActionType; }
            set
            {
                _ActionType = value;
                RaisePropertyChanged(() => ActionType);
            }
        }

        /// <summary>
        /// Position may be null, because Construct and the subclass constructors take it as an
        /// optional argument.
        /// </summary>
        public XYPosition Position { get; set; }

        /// <summary>
        /// Has a public setter, so code that later assigns null here would make the ShotInfo read
        /// without a check fail.
        /// </summary>
        public ShotInfo ShotInfo { get; set; }

        private SelectedPlayer _Player;
        public SelectedPlayer Player
        {
            get { return _Player; }
            set
            {
                _Player = value;
                RaisePropertyChanged(() => Player);
            }
        }

        private SelectedPlayer _OpponentPlayer;
        public SelectedPlayer OpponentPlayer
        {
            get { return _OpponentPlayer; }
            set
            {
                _OpponentPlayer = value;
                RaisePropertyChanged(() => OpponentPlayer);
            }
        }

        /// <summary>
        /// True for giveaways and takeaways made from the face-off file's team changes rather than
        /// registered by the user.
        /// </summary>
        public bool IsPossible { get; set; }

        public DateTime CreatedAt { get; set; }
    }
}
