/*
 * Prism pub/sub event that carries no data; its own type is the payload.
 */
using Prism.Events;

namespace RENTELIO.Selderex.Gui.Game.DuringGame
{
    public class SelectionChangedEvent : PubSubEvent<SelectionChangedEvent> { }
}
