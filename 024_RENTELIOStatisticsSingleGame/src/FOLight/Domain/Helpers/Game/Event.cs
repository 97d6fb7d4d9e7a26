/*
 * Game helper with no members of its own; its constructor only hands the game to Base.
 */
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.FOLight.Display;
using RENTELIO.Statistics.SingleGame.FOLight.Domain;
using RENTELIO.Statistics.SingleGame.FOLight.Domain.Events;
using RENTELIO.Statistics.SingleGame.FOLight.Domain.Setup;

namespace RENTELIO.Statistics.SingleGame.FOLight.Domain.Helpers.Game
{
    public class Event : Base
    {
        public Event(Domain.Game game) : base(game)
        {
        }
    }
}
