/*
 * A scored-goal event with fixed player slots: scorer, two assistants, six attacking and six
 * defending participants, and the opposing goalie. It also holds notifying fields for situation,
 * empty-net, awarded and delayed-penalty flags and three nullable lookup ids. The constructor
 * builds every slot once and registers each one in the base Players list, so code working over
 * Players reaches all 16 slots.
 */
namespace RENTELIO.Selderex.Gui.Game.DuringGame.Types
{
    using BaseEnums = RENTELIO.Base.Enums;

    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;

    public class GoalDTO : GameEventDTO
    {
        /// <summary>
        /// These counts set how many Pos and Neg slots the constructor creates, and with them the
        /// length of the participant lists.
        /// </summary>
        private readonly static int NoOfPosParts = 6;
        private readonly static int NoOfNegParts = 6;

        private BaseEnums.GameEnums.GameSituation _GameSituation;
        private bool _EmptyNetGoal;
        private bool _AwardedGoal;
        private bool _DelayedPenaltyGoal;
        private int? _GoalShotTypeId;
        private int? _CausingSituationId;
        private int? _CausingSituationTypeId;
        
        public GoalDTO()
        {
            // Sort trace: GoalScoredBy 1, Assistant1 2, Assistant2 3, Pos1–Pos6 4–9, Neg1–Neg6
            // 10–15, OGK 16.
            var sort = 1;

            GoalScoredBy            = new DuringPlayerDTO(sort++, "GoalScoredBy", DuringPlayerDTOType.GA1A1);
            Assistant1              = new DuringPlayerDTO(sort++, "Assistant1", DuringPlayerDTOType.GA1A1);
            Assistant2              = new DuringPlayerDTO(sort++, "Assistant2", DuringPlayerDTOType.GA1A1);
            PositiveParticipant     = new List<DuringPlayerDTO>();
            for (Int32 number = 1; number <= GoalDTO.NoOfPosParts; number++)
            {
                // Tags are built as "Pos" plus the 1-based index, giving "Pos1" to "Pos6";
                // negative slots follow the same pattern with "Neg".
                PositiveParticipant.Add(new DuringPlayerDTO(sort++, "Pos" + number, DuringPlayerDTOType.PosPart));
            }
            
            NegativeParticipant     = new List<DuringPlayerDTO>();
            for (Int32 number = 1; number <= GoalDTO.NoOfNegParts; number++)
            {
                NegativeParticipant.Add(new DuringPlayerDTO(sort++, "Neg" + number, DuringPlayerDTOType.NegPart));
            }
            
            OpponentGoalKeeper      = new DuringPlayerDTO(sort++, "OGK", DuringPlayerDTOType.NegPartGoalie);

            Players.Add(GoalScoredBy);
            Players.Add(Assistant1);
            Players.Add(Assistant2);
            // Players order is not Sort order: the goalie is added fourth although its Sort is 16,
            // and the participants follow it.
            Players.Add(OpponentGoalKeeper);
            // The same instances go into Players and the participant lists, so a change through
            // one is seen through the other.
            PositiveParticipant.ForEach(x => Players.Add(x));
            NegativeParticipant.ForEach(x => Players.Add(x));
        }

        public BaseEnums.GameEnums.GameSituation GameSituation
        { 
            get
            {
                return _GameSituation;
            }

            set
            {
                if (_GameSituation == value)
                {
                    return;
                }

                _GameSituation = value;
                RaisePropertyChanged(() => this.GameSituation);
            }
        }

        public bool EmptyNetGoal
        {
            get
            {
                return _EmptyNetGoal;
            }
            set
            {
                if (_EmptyNetGoal == value)
                {
                    return;
                }

                _EmptyNetGoal = value;
                RaisePropertyChanged(() => this.EmptyNetGoal);
            }
        }

        public bool AwardedGoal
        {
            get
            {
                return _AwardedGoal;
            }

            set
            {
                if (_AwardedGoal == value)
                {
                    return;
                }

                _AwardedGoal = value;
                RaisePropertyChanged(() => this.AwardedGoal);
            }
        }

        public bool DelayedPenaltyGoal
        {
            get
            {
                return _DelayedPenaltyGoal;
            }

            set
            {
                if (_DelayedPenaltyGoal == value)
                {
                    return;
                }

                _DelayedPenaltyGoal = value;
                RaisePropertyChanged(() => this.DelayedPenaltyGoal);
            }
        }

        /// <summary>
        /// Nullable comparison treats null == null as equal, so clearing an already-null id raises
        /// no notification.
        /// </summary>
        public int? GoalShotTypeId
        {
            get
            {
                return _GoalShotTypeId;
            }

            set
            {
                if (_GoalShotTypeId == value)
                {
                    return;
                }

                _GoalShotTypeId = value;
                RaisePropertyChanged(() => this.GoalShotTypeId);
            }
        }

        public int? CausingSituationId
        {
            get
            {
                return _CausingSituationId;
            }

            set
            {
                if (_CausingSituationId == value)
                {
                    return;
                }

                _CausingSituationId = value;
                RaisePropertyChanged(() => this.CausingSituationId);
            }
        }

        public int? CausingSituationTypeId
        {
            get
            {
                return _CausingSituationTypeId;
            }

            set
            {
                if (_CausingSituationTypeId == value)
                {
                    return;
                }

                _CausingSituationTypeId = value;
                RaisePropertyChanged(() => this.CausingSituationTypeId);
            }
        }

        public DuringPlayerDTO GoalScoredBy { get; set; }

        public DuringPlayerDTO Assistant1 { get; set; }

        public DuringPlayerDTO Assistant2 { get; set; }

        /// <summary>
        /// The list reference cannot be replaced from outside, which keeps it the same set of
        /// objects registered in Players.
        /// </summary>
        public List<DuringPlayerDTO> PositiveParticipant { get; private set; }

        public List<DuringPlayerDTO> NegativeParticipant { get; private set; }

        public DuringPlayerDTO OpponentGoalKeeper { get; set; }
    }
}
