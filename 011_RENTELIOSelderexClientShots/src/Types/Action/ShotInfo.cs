/*
 * Holds the editable shot details of one action as bindable properties. Every setter stores the
 * value and then raises a change notification for that property. GameTimeInSeconds is worked out
 * again from GameTime on each read, and GameTimeValid checks that number against a period.
 */
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Types.Utility;

namespace RENTELIO.Selderex.Client.Shots.Types.Action
{
    /// <summary>
    /// The shot details of an action. GameTime is the text shown and edited (mm:ss), and
    /// GameTimeInSeconds is read from it; an empty or unreadable time gives null.
    /// </summary>
    public class ShotInfo : PropertyChangedImplementation
    {
        private string _GameTime;
        public string GameTime
        {
            get { return _GameTime; }
            set
            {
                _GameTime = value;
                // This notifies on every assignment, even when the value is unchanged; only
                // GameTime is announced, and GameTimeInSeconds has no notification of its own.
                RaisePropertyChanged(() => GameTime);
            }
        }

        public int? GameTimeInSeconds
        {
            // Null or empty text returns null without calling the parser, and nothing is cached,
            // so the value always follows the current GameTime.
            get { return string.IsNullOrEmpty(GameTime) ? null : GameTime.ParseRENTELIOGameTime(); }
        }

        /// <summary>
        /// A time equal to the period's actual length is still valid.
        /// </summary>
        public bool GameTimeValid(Period p)
        {
            // A missing time counts as invalid, not as zero.
            if (!GameTimeInSeconds.HasValue)
                return false;

            // This compares against the period's actual length, so with ActualLength 1200 a time
            // of 1200 passes and 1201 fails.
            return GameTimeInSeconds.Value <= p.ActualLength;
        }

        private GameEnums.GameSituation? _GameSituation;
        public GameEnums.GameSituation? GameSituation
        {
            get { return _GameSituation; }
            set
            {
                _GameSituation = value;
                // Like the other setters, this raises the notification without checking whether
                // the value changed.
                RaisePropertyChanged(() => GameSituation);
            }
        }

        private int? _OpponentGoals;
        public int? OpponentGoals
        {
            get { return _OpponentGoals; }
            set
            {
                _OpponentGoals = value;
                RaisePropertyChanged(() => OpponentGoals);
            }
        }

        private int? _CausingSituationId;
        public int? CausingSituationId
        {
            get { return _CausingSituationId; }
            set
            {
                _CausingSituationId = value;
                RaisePropertyChanged(() => CausingSituationId);
            }
        }

        private int? _CausingSituationTypeId;
        public int? CausingSituationTypeId
        {
            get { return _CausingSituationTypeId; }
            set
            {
                _CausingSituationTypeId = value;
                RaisePropertyChanged(() => CausingSituationTypeId);
            }
        }

        private int? _GoalShotTypeId;
        public int? GoalShotTypeId
        {
            get { return _GoalShotTypeId; }
            set
            {
                _GoalShotTypeId = value;
                RaisePropertyChanged(() => GoalShotTypeId);
            }
        }
    }
}
