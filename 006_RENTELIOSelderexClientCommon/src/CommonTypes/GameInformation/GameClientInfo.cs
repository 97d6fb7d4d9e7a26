/*
 * Holds seven display strings and raises a property-changed notification through the inherited
 * RaisePropertyChanged when one is set. Five setters return early when the new string equals the
 * stored one, so an unchanged assignment notifies no listener. The two latest-goal setters have no
 * such check and notify on every assignment. String == compares values ordinally, so null and an
 * empty string count as different and switching between them does notify.
 */
using System.Linq.Expressions;
using RENTELIO.Selderex.Client.Infrastructure.Base;

namespace RENTELIO.Selderex.Client.Common.CommonTypes.GameInformation
{
    public class GameClientInfo : NotificationObject
    {
        private string _TeamsShort;
        private string _GameStatus;
        private string _CurrentPeriodFull;
        private string _Result;
        private string _PeriodResult;
        private string _LatestHomeGoal;
        private string _LatestGuestGoal;
        public string TeamsShort
        {
            get => _TeamsShort;
            set
            {
                // Value equality on strings: setting "2-1" over "2-1" leaves the field and
                // listeners untouched, while "2-1" over "2 - 1" notifies.
                if (_TeamsShort == value)
                    return;
                _TeamsShort = value;
                RaisePropertyChanged(() => TeamsShort);
            }
        }

        public string GameStatus
        {
            get => _GameStatus;
            set
            {
                if (_GameStatus == value)
                    return;
                _GameStatus = value;
                RaisePropertyChanged(() => GameStatus);
            }
        }
        public string CurrentPeriodFull
        {
            get => _CurrentPeriodFull;
            set
            {
                if (_CurrentPeriodFull == value)
                    return;
                _CurrentPeriodFull = value;
                RaisePropertyChanged(() => CurrentPeriodFull);
            }
        }
        
        public string Result
        {
            get => _Result;
            set
            {
                if (_Result == value)
                    return;
                _Result = value;
                RaisePropertyChanged(() => Result);
            }
        }
        public string PeriodResult
        {
            get => _PeriodResult;
            set
            {
                if (_PeriodResult == value)
                    return;
                _PeriodResult = value;
                RaisePropertyChanged(() => PeriodResult);
            }
        }
        public string LatestHomeGoal
        {
            get => _LatestHomeGoal;
            set
            {
                // No equality guard here, so assigning the same goal text again still raises a
                // notification and bound views refresh each time.
                _LatestHomeGoal = value;
                RaisePropertyChanged(() => LatestHomeGoal);
            }
        }
        public string LatestGuestGoal
        {
            get => _LatestGuestGoal;
            set
            {
                _LatestGuestGoal = value;
                RaisePropertyChanged(() => LatestGuestGoal);
            }
        }
    }
}
