/*
 * Maps a statistics-domain causing situation onto the client's CausingSituation and holds two
 * setup flags that only this assembly can set.
 */
using System;
using System.Linq;
using RENTELIO.Statistics.SingleGame.Common.Domain.Setup;


namespace RENTELIO.Selderex.Client.Common.CommonTypes
{
    public class CausingSituationSetup
    {
        public bool IsMandatory { get; internal set; }
        public bool Use { get; internal set; }
    }

    public static class CausingSituationExtension
    {
        /// <summary>
        /// Types is rebuilt as a new list by translating each entry through its own Translate; a
        /// null Types makes Select throw.
        /// </summary>
        public static CausingSituation Translate(this RENTELIO.Statistics.SingleGame.Common.Domain.Setup.CausingSituation type)
        {
            return new CausingSituation
            {
                Id = type.Id,
                Sort = type.Sort,
                Name = type.Name,
                Types = type.Types.Select(t => t.Translate()).ToList()
            };
        }
    }
}
