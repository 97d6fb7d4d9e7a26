/*
 * Event that carries only the id of a game.
 */
namespace RENTELIO.Events.RefereeData
{
    public class PushRefereeSignGameEvent
    {
        public int GameId { get; set; }
    }
}
