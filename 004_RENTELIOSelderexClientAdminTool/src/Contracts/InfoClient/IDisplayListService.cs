using System.Collections.Generic;
using RENTELIO.Selderex.Client.AdminTool.Types;

namespace RENTELIO.Selderex.Client.AdminTool.Contracts.InfoClient
{
    /// <summary>
    /// Supplies the lists of game, shot, face-off and time-on-ice entries for display. Each method
    /// takes onlyinvalid, which defaults to false, so a call without arguments asks for the full
    /// list rather than a filtered one.
    /// </summary>
    public interface IDisplayListService
    {
        /// <summary>
        /// List of GameDisplays
        /// </summary>
        /// <returns></returns>
        List<ActionDisplay> GetGameDisplays(bool onlyinvalid = false);

        /// <summary>
        /// List of Shots ....
        /// </summary>
        /// <param name="onlyinvalid"></param>
        /// <returns></returns>
        List<ActionDisplay> GetShotDisplays(bool onlyinvalid = false);        
        
        /// <summary>
        /// Face-off counterpart of the other display lists; onlyinvalid has the same default of
        /// false.
        /// </summary>
        List<ActionDisplay> GetFaceOffDisplays(bool onlyinvalid = false);

        /// <summary>
        /// List of Runs / TimeOnIce
        /// </summary>
        /// <returns></returns>
        List<ActionDisplay> GetTimeOnIceDisplays(bool onlyinvalid = false);




    }

 
}
