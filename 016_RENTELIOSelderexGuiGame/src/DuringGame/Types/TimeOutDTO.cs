/*
 * An event with only the base time, period and team; its Players list stays empty.
 */
namespace RENTELIO.Selderex.Gui.Game.DuringGame.Types
{
    using BaseEnums = RENTELIO.Base.Enums;

    using System.Linq.Expressions;

    public class TimeOutDTO : GameEventDTO
    {
    }
}
