/*
 * Pairs one player-on-ice entry with time totals and a position; IsOnIce reads PoI, so PoI must be
 * set first.
 */
using RENTELIO.Statistics.SingleGame.ToI.Domain;

namespace RENTELIO.Statistics.SingleGame.ToI.Helpers.Team
{
    public class PoIInfo
    {
        public PlayerOnIce PoI { get; set; }
        public bool IsOnIce => this.PoI.CurrentPosition.HasValue;
        public int? ToITotal { get; set; }
        public int? ToIForPeriod { get; set; }
        public string ToIPosition { get; set; }
    }
}
