/*
 * Fills the shared ActionBase fields from an action's XML element and is called by each subclass
 * parse method after it reads its own attributes; ParsePosition writes X and Y into an existing
 * Position and returns it for chaining.
 */
using System.Xml.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Statistics.SingleGame.Shots.Domain.Actions
{
    public static class ActionExtensions
    {
        public static Position ParsePosition(this Position pos, XElement element)
        {
            pos.XInt = element.ReadAInt("X");
            pos.YInt = element.ReadAInt("Y");
            return pos;
        }

        public static ActionBase ParseAction(this ActionBase action, XElement element)
        {
            // A missing GameSituation attribute defaults to EQ, while Time stays null when absent.
            action.GameSituation = element.ReadAEnumNull<GameEnums.GameSituation>("GameSituation") ?? GameEnums.GameSituation.EQ;
            action.CreatedAt = element.ReadAInt("CreatedAt");
            action.TimeInPeriod = element.ReadAIntNull("Time");

            XElement posNode = element.Element("Position");
            // A Position child element is required; without it parsing stops with
            // ValidationException.
            if (posNode == null) throw new ValidationException("Missing Position on Action");
            action.Position.ParsePosition(posNode);

            return action;
        }
    }
}
