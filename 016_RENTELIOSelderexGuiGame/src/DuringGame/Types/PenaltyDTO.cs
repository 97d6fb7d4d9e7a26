/*
 * A penalty event with penalized and caused-by slots and three penalty-minute rows. Each row owns
 * its own served-by player slot. The constructor registers all five player slots in the base
 * Players list, and its notifying properties hold the offence details, the reporting official and
 * the team/caused-by flags. Player sort numbers and minute-row sort numbers are counted
 * separately, as the constructor shows.
 */
namespace RENTELIO.Selderex.Gui.Game.DuringGame.Types
{
    using System.Collections.Generic;
    using System.Linq.Expressions;

    public class PenaltyDTO : GameEventDTO
    {
        private bool _IsTeam;
        private bool _HasCausedBy;
        private string _OffenceDescription;
        private int? _OffenceId;
        private int? _OffenceTypeId;
        private int? _OffenceCategoryId;
        private string _ReportedOfficial;
        private IList<PenaltyMinutesDTO> _Minutes;

        public PenaltyDTO()
        {
            // Sort trace: PenalizedPlayer 1, CausedBy 2, then the rows' ServedBy slots 3, 4, 5.
            // The rows' own Sort values are 1, 2, 3, taken from the second argument.
            var sort = 1;

            // The penalized player counts as the positive part, the side in Team, and CausedBy as
            // the negative part, the opposing side.
            PenalizedPlayer = new DuringPlayerDTO(sort++, "PenalizedPlayer", DuringPlayerDTOType.PosPart);
            CausedBy        = new DuringPlayerDTO(sort++, "CausedBy", DuringPlayerDTOType.NegPart);

            Minutes         = new List<PenaltyMinutesDTO>();
            // Each row receives the next player sort plus its fixed row number, for example (3, 1)
            // for the first row.
            Minutes.Add(new PenaltyMinutesDTO(sort++, 1));
            Minutes.Add(new PenaltyMinutesDTO(sort++, 2));
            Minutes.Add(new PenaltyMinutesDTO(sort++, 3));

            Players.Add(PenalizedPlayer);
            Players.Add(CausedBy);

            // Players ends with five entries: PenalizedPlayer, CausedBy and ServedBy1 to
            // ServedBy3.
            foreach (var minute in Minutes)
            {
                Players.Add(minute.ServedBy);
            }
        }

        public bool IsTeam
        {
            get
            {
                return _IsTeam;
            }

            set
            {
                if (_IsTeam == value)
                {
                    return;
                }

                _IsTeam = value;
                RaisePropertyChanged(() => this.IsTeam);
            }
        }

        public bool HasCausedBy
        {
            get
            {
                return _HasCausedBy;
            }

            set
            {
                if (_HasCausedBy == value)
                {
                    return;
                }

                _HasCausedBy = value;
                RaisePropertyChanged(() => this.HasCausedBy);
            }
        }

        public string OffenceDescription
        {
            get
            {
                return _OffenceDescription;
            }

            set
            {
                // String equality here compares by value, so assigning equal text raises no
                // notification.
                if (_OffenceDescription == value)
                {
                    return;
                }

                _OffenceDescription = value;
                RaisePropertyChanged(() => this.OffenceDescription);
            }
        }

        public int? OffenceId
        {
            get
            {
                return _OffenceId;
            }

            set
            {
                if (_OffenceId== value)
                {
                    return;
                }

                _OffenceId = value;
                RaisePropertyChanged(() => this.OffenceId);
            }
        }

        public int? OffenceTypeId
        {
            get
            {
                return _OffenceTypeId;
            }

            set
            {
                if (_OffenceTypeId == value)
                {
                    return;
                }

                _OffenceTypeId = value;
                RaisePropertyChanged(() => this.OffenceTypeId);
            }
        }

        public int? OffenceCategoryId
        {
            get
            {
                return _OffenceCategoryId;
            }

            set
            {
                if (_OffenceCategoryId == value)
                {
                    return;
                }

                _OffenceCategoryId = value;
                RaisePropertyChanged(() => this.OffenceCategoryId);
            }
        }
        public string ReportedOfficial
        {
            get
            {
                return _ReportedOfficial;
            }

            set
            {
                if (_ReportedOfficial == value)
                {
                    return;
                }

                _ReportedOfficial = value;
                RaisePropertyChanged(() => this.ReportedOfficial);
            }
        }

        /// <summary>
        /// Replacing this list raises PropertyChanged but does not touch Players. Players keeps the
        /// ServedBy slots of the rows built in the constructor.
        /// </summary>
        public IList<PenaltyMinutesDTO> Minutes
        {
            get
            {
                return _Minutes;
            }

            set
            {
                if (_Minutes == value)
                {
                    return;
                }

                _Minutes = value;
                RaisePropertyChanged(() => this.Minutes);
            }
        }

        public DuringPlayerDTO PenalizedPlayer { get; set; }

        public DuringPlayerDTO CausedBy { get; set; }
    }
}
