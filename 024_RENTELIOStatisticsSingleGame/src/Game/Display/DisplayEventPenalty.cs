/*
 * Builds a display-list entry for a penalty. One constructor takes a penalty event together with
 * one of its PenaltyMinute parts; the other takes only an offence on a team event, leaving Min and
 * PenalizedPlayer null. A null Min marks that second form, and every display property then returns
 * empty text or, for penalty-shot and awarded-goal offences, the offence text. IsAwarded and
 * IsPShot compare the offence with the ones held in the game setup's penalty group.
 */
using System;
using System.Xml.Linq;
using static RENTELIO.Base.Enums.GameEnums;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Game.Domain;
using RENTELIO.Statistics.SingleGame.Game.Domain.Events;
using RENTELIO.Statistics.SingleGame.Game.Domain.Setup.Penalty;

namespace RENTELIO.Statistics.SingleGame.Game.Display
{
    public class DisplayEventPenalty : DisplayEventBase
    {
        public override DisplayEventType Type => DisplayEventType.Penalty;
        public Player PenalizedPlayer { get; internal set; }
        /// <summary>
        /// A null penalized player marks a team penalty.
        /// </summary>
        public bool IsTeamPenalty => PenalizedPlayer == null;
        public Offence Offence { get; internal set; }
        public Domain.Setup.Penalty.Type PenaltyType { get; internal set; }

        public PenaltyMinute Min { get; private set; }
        public bool IsAwarded => Offence == Game.Setup.PenaltyGroup.AwardedGoalOffence;
        public bool IsPShot => Offence == Game.Setup.PenaltyGroup.PenaltyShotOffence;

        public string SeverityDisplay
        {
            get
            {
                if (Min == null)
                {
                    if(IsPShot || IsAwarded)
                        return Offence.Description;
                    return string.Empty;
                }

                // Shows the offence description unless the minute is a GM, or a P10 with Sort
                // above 1; then the minute's type text. E.g. a P10 with Sort 1 shows the
                // description, with Sort 2 the type text.
                if (!Min.Minute.IsGM && !(Min.Minute.IsP10 && Min.Sort > 1))
                    return Offence.Description;
                return Min.Minute.TypeDisplay;
            }
        }

        public string SeverityDisplayShort
        {
            get
            {
                if (Min == null)
                {
                    if (IsPShot || IsAwarded)
                        return OffenceDisplay;
                    return string.Empty;
                }

                // Unlike SeverityDisplay, a P10 of any Sort shows the offence name here; only a GM
                // switches to the short type text.
                if (!Min.Minute.IsGM)
                    return OffenceDisplay;
                return Min.Minute.TypeDisplayShort;
            }
        }

        public string ServedByDisplay
        {
            get
            {
                if (Min == null) return string.Empty;
                if (Min.ServedBy == null) return string.Empty;
                return Min.ServedBy.Jerseynumber.ToString();
            }
        }

        public override int? PlayerNumberDisplay => PenalizedPlayer?.Jerseynumber;
        public override string MinutesDisplay => Min?.Minute.Text ?? string.Empty;
        public override string OffenceDisplay => Offence?.OffenceName ?? string.Empty;

        public override string StartTimeDisplay
        {
            get
            {
                if (Min == null) return string.Empty;
                if (Min.Starttime == null) return string.Empty;
                // The nullable start time is cast to int only after the null check above.
                return ((int)Min.Starttime).ToRENTELIOGameTimeFormat(true);
            }
        }

        public override string EndTimeDisplay
        {
            get
            {
                if (Min == null) return string.Empty;
                if (Min.Endtime == null) return string.Empty;
                return ((int)Min.Endtime).ToRENTELIOGameTimeFormat(true);
            }
        }

        public override string SetOffDisplay
        {
            get
            {
                if (Min == null) return string.Empty;
                // Only false gives empty text; otherwise "X" marks the minute as coincidental.
                if (Min.Coincidential == false) return string.Empty;
                return "X";
            }
        }

        public DisplayEventPenalty(Domain.Events.Penalty penalty, PenaltyMinute minute) : base(penalty.Team, penalty)
        {
            EventName = DisplayEventType.Penalty.ToEnumDescription();
            PenalizedPlayer = penalty.PenalizedPlayer;
            Offence = penalty.Offence;
            PenaltyType = penalty.Type;
            Min = minute;
            // minute must be non-null here because Sort is read directly, although the display
            // properties check Min for null.
            SortHelperMinutes = minute.Sort;
        }

        /// <summary>
        /// No minute is given, so Min and PenalizedPlayer stay null and IsTeamPenalty reads true.
        /// </summary>
        public DisplayEventPenalty(Offence offence, EventBaseTeam ebt) : base(ebt.Team, ebt)
        {
            EventName = DisplayEventType.Penalty.ToEnumDescription();
            Offence = offence;
        }
    }
}
