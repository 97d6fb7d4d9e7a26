/*
 * Builds a client PositionSwitch from the domain event with the same name.
 */
using RENTELIO.Statistics.SingleGame.ToI.Domain.Events;

namespace RENTELIO.Selderex.Client.ToI.Types.Events
{
    internal static class PositionSwitchExtensions
    {
        internal static PositionSwitch Translate(this RENTELIO.Statistics.SingleGame.ToI.Domain.Events.PositionSwitch ps)
        {
            // The object initializer sets the two positions, and SetData then copies the shared
            // event fields and returns the same object.
            PositionSwitch pos = new PositionSwitch()
            {
                Position1 = ps.Position1,
                Position2 = ps.Position2
            }.SetData(ps);

            return pos;
        }
    }
}
