/*
 * Holds the ToI out-of-game event with its mapping from the statistics domain event, a display
 * row, and XML output. Translate copies every field, including the team and optional player.
 * TranslateDisplay fills a display row and leaves the end time and end period unset.
 * ToOutOfGameElement writes the event as an OutOfGame XML element and omits optional flags when
 * they do not apply.
 */
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Statistics.SingleGame.ToI.Domain.Events;
using RENTELIO.Types.Extensions;
using RENTELIO.Base.Extensions;
using System.Xml.Linq;

namespace RENTELIO.Selderex.Client.ToI.Types.Events
{    
    public static class OutOfGameExtensions
    {
        public static OutOfGame Translate(this Statistics.SingleGame.ToI.Domain.Events.OutOfGame x)
        {
            // A null domain event maps to null rather than throwing.
            if (x == null) return null;
            return new OutOfGame()
            {
                Id = x.EventId,
                CreatedAt = x.CreatedAt,
                Player = x.PlayerOrNull?.Translate(),
                Jersey = x.Jersey,
                OutOfGameType = (GameEnums.OutOfGameType)x.TypeId,
                TimeInPeriod = x.TimeInPeriod,
                Period = x.PeriodNumber,
                Team = x.Team.Translate(),
                IsGSAffecting = x.GSAffecting,
                IsEnded = x.IsEnded,                
            };
        }
        public static OutOfGameDisplay TranslateDisplay(this Statistics.SingleGame.ToI.Domain.Events.OutOfGame x)
        {
            return new OutOfGameDisplay()
            {
                EventId = x.EventId,
                IsEnded = x.IsEnded,
                Jersey = x.Jersey,
                OutOfGameType = (GameEnums.OutOfGameType)x.TypeId,
                Period = x.PeriodNumber,
                IsGSAffecting = x.GSAffecting,
                StartTimeInPeriod = x.TimeInPeriod,

            };
        }

        internal static XElement ToOutOfGameElement(this OutOfGame ev)
        {
            var res = new XElement("OutOfGame");
            // Type is always written as the enum's integer value.
            res.Add(new XAttribute("Type", (int)ev.OutOfGameType));
            if (ev.IsEnded)
            {
                res.Add(new XAttribute("IsEnded", 1));
            }
            // GSAffecting is written only for penalties. Example: a penalty that has ended, with
            // the flag set and jersey 7, gives Type, IsEnded="1", GSAffecting="1" and Jersey="7".
            // The same event with another type omits GSAffecting.
            if (ev.IsGSAffecting && ev.OutOfGameType == GameEnums.OutOfGameType.Penalty)
            {
                res.Add(new XAttribute("GSAffecting", 1));
            }
            res.Add(new XAttribute("Jersey", ev.Jersey));
            return res;
        }
    }
    public class OutOfGame : EventBaseTeam
    {
        /// <summary>
        /// New events count as GS-affecting unless a caller clears the flag; Translate overwrites
        /// it from the domain event.
        /// </summary>
        public OutOfGame()
        {
            IsGSAffecting = true;
        }
        public override GameEnums.EventTypeTOI Type
        {
            get { return GameEnums.EventTypeTOI.OutOfGame; }
        }
        public SelectedPlayer Player { get; set; }

        public int Jersey { get; set; }

        public bool IsEnded { get; set; }

        public GameEnums.OutOfGameType OutOfGameType { get; set; }

        public bool IsGSAffecting { get; set; }



    }
    public class OutOfGameDisplay
    {
        public int EventId { get; set; }

        public int? StartTimeInPeriod { get; set; }

        public int? EndTimeInPeriod { get; set; }

        public int? EndPeriod { get; set; }

        public string StartTimeInPeriodDisplay
        {
            get
            {
                return StartTimeInPeriod.HasValue ? StartTimeInPeriod.Value.ToRENTELIOGameTimeFormat(true) : string.Empty;
            }
        }

        public string EndTimeInPeriodDisplay
        {
            get
            {
                // Shows "time (period)" only once the event has ended; an open event shows an
                // empty cell.
                return IsEnded ? string.Format("{0} ({1})", EndTimeInPeriod.ToRENTELIOGameTimeFormat(true), EndPeriod) : string.Empty;
            }
        }

        public int Period { get; set; }

        public int Jersey { get; set; }

        public bool IsEnded { get; set; }

        public bool IsGSAffecting { get; set; }

        public GameEnums.OutOfGameType OutOfGameType { get; set; }

        public string TypeDisplay
        {
            // Shows the enum member name, not a description.
            get { return OutOfGameType.ToString(); }
        }

    }
}
