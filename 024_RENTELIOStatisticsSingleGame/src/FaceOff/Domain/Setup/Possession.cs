/*
 * Holds the possession setting and reads it from XML, with Use false when the attribute is absent.
 */
using System.Xml.Linq;
using RENTELIO.Base.Extensions;

namespace RENTELIO.Statistics.SingleGame.FaceOff.Domain.Setup
{
    public class Possession
    {
        public bool Use { get; internal set; }
    }


    public static class PossessionExtensions
    {
        public static Possession Parse(this Possession obj, XElement node)
        {
            obj.Use = node.ReadABoolNull("Use") ?? false;
            return obj;
        }
    }

}
