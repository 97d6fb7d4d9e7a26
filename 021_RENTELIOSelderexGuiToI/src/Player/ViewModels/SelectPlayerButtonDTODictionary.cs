/*
 * Maps positions to button objects, and its own indexer returns null for a missing position
 * instead of throwing.
 */
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Gui.ToI.Base;

namespace RENTELIO.Selderex.Gui.ToI.Player.ViewModels
{
    public class SelectPlayerButtonDTODictionary : Dictionary<PlayerEnums.Position, SelectPlayerButtonDTO>
    {
        /// <summary>
        /// This hides the base indexer, so the null result only applies through a reference typed
        /// as this class; through a Dictionary reference a missing key still throws
        /// KeyNotFoundException.
        /// </summary>
        public new SelectPlayerButtonDTO this[PlayerEnums.Position pos]
        {
            get
            {
                if (this.ContainsKey(pos))
                {
                    return this.SingleOrDefault(x => x.Key == pos).Value;
                }
                else
                {
                    return null;
                }
                
            }
        }
    }

    
}
