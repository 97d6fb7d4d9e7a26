/*
 * Penalty event record: offence, type and category ids, optional penalized-player and caused-by
 * ids, the chargeable official as text, and its minutes records.
 */
using System.Collections.Generic;

namespace RENTELIO.Selderex.Client.Game.Types;

public class Penalty : GameEvent {
    public int OffenceId { get; set; }
    public int OffenceTypeId { get; set; }
    public int? OffenceCategoryId { get; set; }
    public int? PenalizedPlayer { get; set; }
    public string ChargeableOfficial { get; set; }
    public int? CausedBy { get; set; }
    public List<MinutesSave> Minutes { get; set; }
}
