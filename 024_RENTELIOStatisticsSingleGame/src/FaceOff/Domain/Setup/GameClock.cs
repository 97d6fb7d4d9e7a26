/*
 * Holds the game clock settings and reads them from XML; each flag is false when its attribute is
 * absent.
 */
using System.Xml.Linq;
using RENTELIO.Base.Extensions;

namespace RENTELIO.Statistics.SingleGame.FaceOff.Domain.Setup
{
    public class GameClock
    {
        public bool SendToServer { get; internal set; }

        public bool SendExtendedInfo { get; internal set; }
    }


    public static class GameClockExtensions
    {
        public static GameClock Parse(this GameClock obj, XElement node)
        {
            obj.SendToServer = node.ReadABoolNull("SendToServer") ?? false;
            obj.SendExtendedInfo = node.ReadABoolNull("SendExtendedInfo") ?? false;
            return obj;
        }
    }

}
