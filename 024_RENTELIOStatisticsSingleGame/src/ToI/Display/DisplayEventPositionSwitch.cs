/*
 * Turns a position-switch event into display text. It looks up which players held the two swapped
 * positions on ice and shows their jersey numbers, or the position name where no player was found.
 */
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Statistics.SingleGame.ToI.Domain;

namespace RENTELIO.Statistics.SingleGame.ToI.Display
{
    public class DisplayEventPositionSwitch : DisplayEventBase
    {
        public DisplayEventPositionSwitch(Domain.Events.PositionSwitch evfor) : base(evfor)
        {
            // Players on ice are queried at TimeInPeriod + 1, one unit past the event's own time,
            // not at it.
            var list = evfor.Team.Helper.PoI.GetPlayersOnIce(evfor.PeriodNumber, evfor.TimeInPeriod + 1);

            var p1 = list.FirstOrDefault(x => x.PoI.CurrentPosition == evfor.Position1);
            var p2 = list.FirstOrDefault(x => x.PoI.CurrentPosition == evfor.Position2);

            // A position with no matching player leaves that jersey null, and DisplayInfo then
            // falls back to the position name.
            if (p1 != null) { this.Player1 = p1.PoI.JerseyNo; }
            if (p2 != null) { this.Player2 = p2.PoI.JerseyNo; }

            this.Position1 = evfor.Position1.ToString();
            this.Position2 = evfor.Position2.ToString();
        }

        public override GameEnums.EventTypeTOI EventType { get { return GameEnums.EventTypeTOI.PositionSwitch; } }

        public int? Player1 { get; set; }

        public int? Player2 { get; set; }

        public string Position1 { get; set; }

        public string Position2 { get; set; }

        public string DisplayInfo
        {
            get
            {
                // For example, with Player1 = 17 and no Player2, this gives "17 => " followed by
                // Position2's name.
                return $"{(this.Player1.HasValue ? this.Player1.ToString() : this.Position1.ToString())} => {(this.Player2.HasValue ? this.Player2.ToString() : this.Position2.ToString())}";
            }
        }
    }
}
