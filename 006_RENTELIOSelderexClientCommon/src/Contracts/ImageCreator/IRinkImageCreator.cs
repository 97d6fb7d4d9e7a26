/*
 * Draws a list of events onto a rink image of the given width and height into a MemoryStream; home
 * and guest mirroring both default to off.
 */
using System.Collections.Generic;
using System.IO;
using RENTELIO.Selderex.Client.Common.CommonTypes.Positions;

namespace RENTELIO.Selderex.Client.Common.Contracts.ImageCreator
{
    public interface IRinkImageCreator
    {
        MemoryStream CreateImage(
            IList<DrawEvent> shots,
            double rinkWidth,
            double rinkHeight,
            bool mirrorhome = false,
            bool mirrorguest = false);
    }
}
