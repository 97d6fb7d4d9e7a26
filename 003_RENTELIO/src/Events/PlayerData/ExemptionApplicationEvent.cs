/*
 * Event with a denied flag, an optional single id and a list of ids.
 */
using System.Collections.Generic;

namespace RENTELIO.Events.PlayerData
{
    public class ExemptionApplicationEvent
    {
        public bool Denied { get; set; }
        public int? Id { get; set; }
        public List<int> Ids { get; set; }
    }
}
