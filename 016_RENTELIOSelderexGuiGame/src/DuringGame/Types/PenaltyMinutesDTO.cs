/*
 * One row of penalty minutes within a penalty event. It has its own sort and tags, a served-by
 * player slot, and start and end entries each made of a time string and a period. The row also
 * holds enable flags for editing and the expected end, length and coincidental flags. HasStartTime
 * and HasEndTime are computed checks that a time of exactly four characters and a period are both
 * present. They are not notified when their inputs change, so bound readers must re-query them.
 */
namespace RENTELIO.Selderex.Gui.Game.DuringGame.Types
{
    using CommonTypes = RENTELIO.Selderex.Client.Common.CommonTypes;

    using System.Linq.Expressions;

    using Client.Infrastructure.Base;
    using Client.Game.Types;

    public class PenaltyMinutesDTO : NotificationObject
    {
        /// <summary>
        /// Two sort values are kept apart. plrSort orders the ServedBy slot among the event's
        /// players, and minSort orders this row and builds its tags. Example: (3, 1) gives Sort 1,
        /// EndTimeTag "EndTime1" and a ServedBy slot tagged "ServedBy1" with sort 3.
        /// </summary>
        public PenaltyMinutesDTO(
            int plrSort,
            int minSort)
        {
            Sort = minSort;
            EndTimeTag = "EndTime" + minSort;

            var tag = "ServedBy" + minSort;
            ServedBy = new DuringPlayerDTO(plrSort, tag, DuringPlayerDTOType.PosPart);
        }

        public int Sort { get; private set; }

        /// <summary>
        /// The constructor does not set this; it is filled only by code in the same assembly.
        /// </summary>
        public OffenceMinutes Minute { get; internal set; }

        /// <summary>
        /// True only for a non-null string of exactly four characters plus a non-null period.
        /// "1230" with a period passes, while "123", "" or a missing period fail. The characters
        /// themselves are not checked.
        /// </summary>
        public bool HasStartTime
        {
            get
            {
                return
                    StartTime != null
                    && StartTime.Length == 4
                    && StartPeriod != null;
            }
        }

        /// <summary>
        /// The same four-character-and-period test as HasStartTime, applied to EndTime and
        /// EndPeriod.
        /// </summary>
        public bool HasEndTime
        {
            get
            {
                return
                    EndTime != null &&
                    EndTime.Length == 4 &&
                    EndPeriod != null;
            }
        }

        /// <summary>
        /// Unlike DuringPlayerDTO, a row starts disabled, because the field defaults to false and
        /// the constructor leaves it.
        /// </summary>
        private bool _Enabled;
        public bool Enabled
        {
            get
            {
                return _Enabled;
            }

            set
            {
                if (_Enabled == value)
                {
                    return;
                }

                _Enabled = value;
                RaisePropertyChanged(() => this.Enabled);
            }
        }

        private bool _HasServedBy;
        public bool HasServedBy
        {
            get
            {
                return _HasServedBy;
            }

            set
            {
                if (_HasServedBy == value)
                {
                    return;
                }

                _HasServedBy = value;
                RaisePropertyChanged(() => this.HasServedBy);
            }
        }

        /// <summary>
        /// Length is free text; nothing here parses it or checks it against the start and end
        /// times.
        /// </summary>
        private string _Length;
        public string Length
        {
            get
            {
                return _Length;
            }

            set
            {
                if (_Length == value)
                {
                    return;
                }

                _Length = value;
                RaisePropertyChanged(() => this.Length);
            }
        }

        private string _StartTime;
        public string StartTime
        {
            get
            {
                return _StartTime;
            }

            set
            {
                if (_StartTime == value)
                {
                    return;
                }

                _StartTime = value;
                RaisePropertyChanged(() => this.StartTime);
            }
        }

        private CommonTypes.Period _StartPeriod;
        public CommonTypes.Period StartPeriod
        {
            get
            {
                return _StartPeriod;
            }
            
            set
            {
                if (_StartPeriod == value)
                {
                    return;
                }

                _StartPeriod = value;
                RaisePropertyChanged(() => this.StartPeriod);
            }
        }
                
        private bool _StartTimeEnabled;
        public bool StartTimeEnabled
        {
            get
            {
                return _StartTimeEnabled;
            }

            set
            {
                if (_StartTimeEnabled == value)
                {
                    return;
                }

                _StartTimeEnabled = value;
                RaisePropertyChanged(() => this.StartTimeEnabled);
            }
        }

        private bool _EndTimeEnabled;
        public bool EndTimeEnabled
        {
            get
            {
                return _EndTimeEnabled;
            }

            set
            {
                if (_EndTimeEnabled == value)
                {
                    return;
                }

                _EndTimeEnabled = value;
                RaisePropertyChanged(() => this.EndTimeEnabled);
            }
        }

        /// <summary>
        /// Fixed at construction from the row number, for example "EndTime2" for the second row.
        /// </summary>
        public string EndTimeTag { get; private set; }

        private string _EndTime;
        public string EndTime
        {
            get
            {
                return _EndTime;
            }
            set
            {
                if (_EndTime == value)
                {
                    return;
                }

                _EndTime = value;
                RaisePropertyChanged(() => this.EndTime);
            }
        }

        private CommonTypes.Period _EndPeriod;
        public CommonTypes.Period EndPeriod
        {
            get
            {
                return _EndPeriod;
            }
            
            set
            {
                if (_EndPeriod == value)
                {
                    return;
                }

                _EndPeriod = value;
                RaisePropertyChanged(() => this.EndPeriod);
            }
        }

        private string _ExpectedEnd;
        public string ExpectedEnd
        {
            get
            {
                return _ExpectedEnd;
            }
            set
            {
                if (_ExpectedEnd == value)
                {
                    return;
                }

                _ExpectedEnd = value;
                RaisePropertyChanged(() => this.ExpectedEnd);
            }
        }

        /// <summary>
        /// Coincidental and CoincidentalAllowed are separate flags, and setting Coincidental is not
        /// checked against CoincidentalAllowed here.
        /// </summary>
        private bool _Coincidental;
        public bool Coincidental
        {
            get
            {
                return _Coincidental;
            }

            set
            {
                if (_Coincidental == value)
                {
                    return;
                }

                _Coincidental = value;
                RaisePropertyChanged(() => this.Coincidental);
            }
        }

        private bool _CoincidentalAllowed;
        public bool CoincidentalAllowed
        {
            get
            {
                return _CoincidentalAllowed;
            }

            set
            {
                if (_CoincidentalAllowed == value)
                {
                    return;
                }

                _CoincidentalAllowed = value;
                RaisePropertyChanged(() => this.CoincidentalAllowed);
            }
        }

        /// <summary>
        /// Replacing this slot does not update the owning PenaltyDTO's Players list, which still
        /// holds the slot created in the constructor.
        /// </summary>
        public DuringPlayerDTO ServedBy { get; set; }
    }
}
